/*
 * The contract of LandingRepository (008), as its callers use it.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.Repositories
{
    public interface ILandingRepository : IEntityRepository<Obnevio.Forms.EntityModels.landing>
    {
        /// <summary>
        /// Returns only a bool, while GetFirstLandingByFriendlyName takes the same kind of string
        /// and returns the landing itself.
        /// </summary>
        bool FriendlyNameAlreadyExist(string friendly_name);

        Obnevio.Forms.EntityModels.landing GetFirstLandingByFriendlyName(string friendlyName);

        /// <summary>
        /// Looks up by landingName, a separate string from the friendly name used in the two
        /// members above.
        /// </summary>
        Obnevio.Forms.EntityModels.landing GetFirstLandingByName(string landingName);
    }
}
