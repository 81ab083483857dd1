namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Linq;
    using System.Collections.Generic;

    public partial class cf_options : IAggregateRoot
    {
        public string optionname { get; set; }
        public string optionvalue { get; set; }
    
        /// <summary>
        /// The server time zone option; the machine's zone when the option is not set.
        /// </summary>
        public static string RetrieveServerTimeZone(IEntityContext appContext)
        {
            string name = OptionKeys.ServerTimeZone.ToString();
            var option = EntityModelHelper.GetEntityContext(appContext).cf_options.FirstOrDefault(o => o.optionname == name);
            return string.IsNullOrEmpty(option?.optionvalue) ? TimeZoneInfo.Local.Id : option.optionvalue;
        }
    }
}
