// Part of the LanroNix.EntityFrameworkCore framework package (not served): written from its callers.
namespace LanroNix.EntityFrameworkCore.Audit;

/// <summary>An entity whose insert and last update are stamped with the time and the session.</summary>
public interface IAuditEntity
{
    DateTime? RaldezaInsertDate { get; set; }
    int? RaldezaInsertOturumId { get; set; }
    DateTime? RaldezaLastUpdateDate { get; set; }
    int? RaldezaLastUpdateOturumId { get; set; }
    int? RaldezaVersiyon { get; set; }
}

/// <summary>The property is left out of the audit rows.</summary>
[AttributeUsage(AttributeTargets.Property)]
public class AuditIgnoreAttribute : Attribute
{
}
