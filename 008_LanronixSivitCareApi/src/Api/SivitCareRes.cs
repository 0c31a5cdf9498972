namespace Lanronix.SivitCare.Api;

public class SivitCareRes
{
}
