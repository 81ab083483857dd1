namespace Obnevio.Forms.SharedServices.QueryServices
{
    /// <summary>Where users' avatars come from: the option AvatarHelperConfiguration.</summary>
    public interface IAvatarHelper
    {
        string Configuration { get; }
    }

    /// <summary>The avatar settings of the option AvatarHelperConfiguration, as UserServices reads them.</summary>
    public class AvatarHelper : IAvatarHelper
    {
        public string Configuration { get; private set; }

        public AvatarHelper(string configuration)
        {
            Configuration = configuration;
        }
    }
}
