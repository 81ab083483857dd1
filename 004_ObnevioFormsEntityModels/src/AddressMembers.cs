/*
 * Lists the parts of an address field, numbered 0 (Address1) to 5 (Country) in order.
 */
namespace Obnevio.Forms.EntityModels
{
    public enum AddressMembers
    {
        Address1,
        Address2,
        City,
        State,
        Postal,
        Country
    }

}
