namespace Lanronix.SivitCare.Api.Services
{
    /// <summary>
    /// Servisin hangi arayüzle kaydedildiğini belirtir (kayıt AddSivitCareSvc içinde yapılır).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class DependecyInjectionAttribute : Attribute
    {
        /// <summary>
        /// Inherited is false, so a subclass does not pick up its base class's registration type.
        /// </summary>
        public DependecyInjectionAttribute(Type serviceType)
        {
            ServiceType = serviceType;
        }

        public Type ServiceType { get; }
    }
}
