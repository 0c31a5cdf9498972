namespace Lanronix.SivitCare.Ef.Entities.Interface;

/// <summary>Silinen kayıt tablodan kaldırılmaz, işaretlenir (Deleted, DeleteDate).</summary>
public interface IDeletedEntity
{
    /// <summary>
    /// Marked rows stay in the table, so readers must skip them by Deleted themselves.
    /// </summary>
    int? Deleted { get; set; }
    DateTime? DeleteDate { get; set; }
}
