/*
 * Client kinds, numbered from 0: WebServer (0), Client (1) and Installed (2).
 */
namespace Obnevio.Forms.EntityModels
{
    public enum ConsumerType
    {
        WebServer = 0,
        Client,
        Installed
    }
}
