namespace Lanronix.SivitCare.Api.Model.Dto
{
    /// <summary>
    /// Doldurulacak şablon metnini taşıyan dto (EpicrisisTemplateRes, ProgressTemplateRes).
    /// Template, dto'nun TemplateFilledContent alanıdır.
    /// </summary>
    public interface ITemplateSharedDto
    {
        string TemplateFilledContent { get; set; }

        string Template
        {
            get => TemplateFilledContent;
            set => TemplateFilledContent = value;
        }
    }
}
