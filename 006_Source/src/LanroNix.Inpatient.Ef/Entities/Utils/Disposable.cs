/*
 * Base class that pairs the standard dispose pattern (finalizer plus an empty Dispose(bool) hook
 * for subclasses) with helpers that fill response objects. The error helpers set Success and
 * append to ErrorMsg; the warning helpers set Warning and append to WarningMessage. Each helper
 * creates the response through the caller's ref variable when that variable is null.
 */
namespace LanroNix.Inpatient.Ef.Entities.Utils;

public class Disposable : IDisposable
{
    public void Dispose()
    {
        Dispose(true);
        // Dispose(true) has already run, so suppressing finalization stops the finalizer from
        // running Dispose(false) as well.
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
    }

    ~Disposable()
    {
        Dispose(false);
    }

    protected TCevap SetHata<TCevap>(ref TCevap aCevap, string aHata, bool aIslem = false) where TCevap : class,
        IRaldezaResponse, new()
    {
        aCevap ??= new TCevap();
        aCevap.Success = aIslem;
        // Messages collect one per line: an existing "A" plus "B" gives "A", a newline, then "B".
        // A blank existing message is replaced with no separator.
        aCevap.ErrorMsg = aCevap.ErrorMsg + (string.IsNullOrWhiteSpace(aCevap.ErrorMsg)
                              ? ""
                              : Environment.NewLine) + aHata;
        return aCevap;
    }

    protected TCevap SetHataClone<TCevap, TOtherCevap>(ref TCevap aCevap, TOtherCevap digerCevap)
        where TCevap : class, IRaldezaResponse, new() where TOtherCevap : class, IRaldezaResponse
    {
        aCevap ??= new TCevap();

        // Copies the other response's outcome: Success takes digerCevap.Success and its ErrorMsg
        // is appended. A null digerCevap leaves aCevap unchanged apart from being created.
        if (digerCevap != null) aCevap = SetHata(ref aCevap, digerCevap.ErrorMsg, digerCevap.Success);
        return aCevap;
    }

    protected TCevap SetUyari<TCevap>(ref TCevap aCevap, string aUyariMesaji) where TCevap : class,
        ICevapUyari, new()
    {
        aCevap ??= new TCevap();

        // Blank warning text changes nothing, and Warning is never reset to false here.
        if (!string.IsNullOrWhiteSpace(aUyariMesaji))
        {
            aCevap.Warning = true;
            aCevap.WarningMessage = aCevap.WarningMessage + (string.IsNullOrWhiteSpace(aCevap.WarningMessage)
                                        ? ""
                                        : Environment.NewLine) + aUyariMesaji;
        }

        return aCevap;
    }

    protected TCevap SetUyariClone<TCevap, TOtherCevap>(ref TCevap aCevap, TOtherCevap digerCevap)
        where TCevap : class, ICevapUyari, new() where TOtherCevap : class, ICevapUyari
    {
        aCevap ??= new TCevap();

        if (digerCevap != null) aCevap = SetUyari(ref aCevap, digerCevap.WarningMessage);
        return aCevap;
    }
}
