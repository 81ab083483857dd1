/*
 * A theme aggregate root holding CSS and JSON content, a name, a type string and a sub-type. It
 * also has an optional logo linked by logo_id and its modern image mappings.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_theme : IAggregateRoot
    {
        public string css { get; set; }
        public int id { get; set; }
        public string json { get; set; }
        public virtual logo logo { get; set; }
        public int? logo_id { get; set; }
        public virtual ICollection<modern_theme_image_mapping> modern_theme_image_mapping { get; set; }
        public string name { get; set; }
        public int? show { get; set; }
        public ThemeSubType theme_sub_type { get; set; }
        public string type { get; set; }
    }
}
