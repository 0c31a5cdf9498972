/*
 * Constant item with an id, its SysytemId, a name and an active flag.
 */
namespace Lanronix.SivitCare.Api.Model.Dto
{
    public class SkrsConstantDto
    {
        public int Id { get; set; }
        public int SysytemId { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }
    }
}
