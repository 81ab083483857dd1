/*
 * Lists the API authentication kinds: Oauth is 0 and the default, Qsa is 1 and Basic is 2.
 */
namespace Obnevio.Forms.EntityModels
{
    public enum ApiType
    {
        Oauth,
        Qsa,
        Basic,
    }
}
