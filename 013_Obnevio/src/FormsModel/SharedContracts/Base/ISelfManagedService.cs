namespace Obnevio.Forms.Routing
{
    public interface ISelfManagedService
    {
        void ServiceStart(object[] args);
        void ServiceStop();
    }
}
