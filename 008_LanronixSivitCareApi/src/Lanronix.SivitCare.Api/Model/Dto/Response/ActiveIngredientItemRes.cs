/*
 * Lookup item for an active ingredient: optional id, name and code.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class ActiveIngredientItemRes
    {
        public int? Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
    }
}
