/*
 * Integer codes for products, numbered 0 through 8 and then 13, so casting any of 9 to 12 to this
 * enum gives a value with no name.
 */
namespace Cpl_Net
{
    public enum AthenaProducts
    {
        Design = 0,
        Konstruktion = 1,
        Produktion = 2,
        NC = 3,
        Blechbearbeitung = 4,
        Engeneering = 5,
        Treppe = 6,
        SchnittstelleKALK = 7,
        SchnittstelleERP = 8,
        OEM = 13
    }
}
