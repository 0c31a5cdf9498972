/*
 * Allow is 0, so an unset AccessType field defaults to Allow.
 */
namespace LanroNix.Hbys.UserAuth.Enums;

public enum AccessType
{
    Allow,
    Deny
}
