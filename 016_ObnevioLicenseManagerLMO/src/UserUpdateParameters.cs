using System;
using Obnevio.LicenseManager.LMO.LicenseManagerService;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// Describes parameters to be used when updating a user using the <see cref="LicenseManagerClient.UpdateUser"/> method.  All parameters are considered optional, and non-specified parameters are skipped.
    /// </summary>
    public class UserUpdateParameters
    {
        /// <summary>
        /// Decrements password uses left for the user.  Optional and must not be specified with the <c>PasswordUsesLeft</c> parameter.
        /// </summary>
        public const string DecrementPasswordUsesLeft = "DecrementPasswordUsesLeft";
        /// <summary>
        /// Sets derived password for the user.  Optional.
        /// </summary>
        public const string DerivedPassword = "DerivedPassword";
        /// <summary>
        /// Sets user administration and product access flags for the user.  Optional.  Consists of an object of type <see cref="UserFlags"/>.
        /// </summary>
        public const string Flags = "Flags";
        /// <summary>
        /// Sets password for the user.  Optional.
        /// </summary>
        public const string Password = "Password";
        /// <summary>
        /// Specifies old password for the user.  Required if Password is specified, and must not be specified with the <c>RemoveFormsStylePasswordFlag</c> property.
        /// </summary>
        public const string OldPassword = "OldPassword";
        /// <summary>
        /// Sets instances of password uses left for the user.  Optional and must not be specified with the <c>DecrementPasswordUsesLeft</c> parameter.
        /// </summary>
        public const string PasswordUsesLeft = "PasswordUsesLeft";
        /// <summary>
        /// Sets the remove forms style password flag to false.  Optional and must not be specified with the <c>OldPassword</c> property.
        /// </summary>
        public const string RemoveFormsStylePasswordFlag = "RemoveFormsStylePasswordFlag";
        /// <summary>
        /// Sets the salt for the user.  Optional.
        /// </summary>
        public const string Salt = "Salt";
        /// <summary>
        /// Sets failed login count for the user.  Optional.
        /// </summary>
        public const string IncrementFailedLoginCount = "IncrementFailedLoginCount";
        /// <summary>
        /// Sets the failed login count for the user to 0.  Optional and must not be specified with the <c>IncrementFailedLoginCount</c> property.
        /// </summary>
        public const string ResetFailedLoginCount = "ResetFailedLoginCount";
        /// <summary>
        /// Sets name for the user.  Optional.  Must not be omitted if null, empty, or longer than 32 characters.
        /// </summary>
        public const string Name = "Name";
        /// <summary>
        /// Sets comments for the user.  Optional.
        /// </summary>
        public const string Comments = "Comments";
        /// <summary>
        /// Sets containedr ID for the user.  Optional.
        /// </summary>
        public const string ContainerID = "ContainerID";
        /// <summary>
        /// Sets licenses for the user.  Optional.  Consists of an object of type <see cref="LicenseBlockMap"/>.
        /// </summary>
        public const string Licenses = "Licenses";
        /// <summary>
        /// Sets the unauthenticated login provider ID for the user.  Optional.
        /// </summary>
        public const string ProviderID = "ProviderID";
    }
}
