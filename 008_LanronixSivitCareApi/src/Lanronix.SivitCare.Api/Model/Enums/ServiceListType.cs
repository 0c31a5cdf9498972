/*
 * All is 0, Lab 1, Rad 2 and CLINIC 3; LAB is the same 1 as Lab, so case-sensitive Enum.Parse
 * accepts both spellings.
 */
namespace Lanronix.SivitCare.Api.Model.Enums
{
  public enum ServiceListType
  {
    All, Lab, Rad, CLINIC, LAB = Lab
  }
}
