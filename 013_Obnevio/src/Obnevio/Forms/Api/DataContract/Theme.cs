/*
 * Converts a theme between its cf_theme row and its serialized contract form. GetDataFromDb
 * chooses between a full copy and one limited to the names selected in FieldDefinitionOptions.
 * GetAllDataFromDb does the copy: it rewrites one CSS selector, looks up the referenced show
 * theme's name in a new database context, and takes the logo's file name and unique id from the
 * row's logo. WriteDataToDb copies the values back but sets show and logo_id only after
 * confirming, in another new context, that the referenced theme and logo carry the names this
 * object holds.
 */
using Obnevio.Forms.EntityModels;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Obnevio.Forms.Api.InternalObject;
using Obnevio.Forms.Api.Models.ParameterOptions;

namespace Obnevio.Forms.Api.DataContract
{
    /// <summary>
    /// Class for theme json file
    /// </summary>
    [DataContract(Name = "theme", Namespace = "")]
    public class Theme : BaseModel
    {
        /// <summary>
        /// Theme ID
        /// </summary>
        [DataMember(Name = "ID", EmitDefaultValue = false, Order = 0)]
        public int ID { get; set; }

        /// <summary>
        /// Theme type
        /// </summary>
        [DataMember(Name = "type", EmitDefaultValue = false, Order = 1)]
        public string? Type { get; set; }

        /// <summary>
        /// Theme name
        /// </summary>
        [DataMember(Name = "name", EmitDefaultValue = false, Order = 2)]
        public string? Name { get; set; }

        /// <summary>
        /// Theme json string
        /// </summary>
        [DataMember(Name = "json", EmitDefaultValue = false, Order = 3)]
        public string? Json { get; set; }

        /// <summary>
        /// Theme CSS
        /// </summary>
        [DataMember(Name = "css", EmitDefaultValue = false, Order = 4)]
        public string? Css { get; set; }

        /// <summary>
        /// The theme to use as the header root
        /// </summary>
        [DataMember(Name = "show", EmitDefaultValue = false, Order = 5)]
        public int? Show { get; set; }

        /// <summary>
        /// The show theme's header root name
        /// </summary>
        [DataMember(Name = "showName", EmitDefaultValue = false, Order = 6)]
        public string? ShowThemeName { get; set; }

        /// <summary>
        /// The logo id
        /// </summary>
        [DataMember(Name = "logoId", EmitDefaultValue = false, Order = 7)]
        public int? LogoID { get; set; }

        /// <summary>
        /// The logo name
        /// </summary>
        [DataMember(Name = "logoName", EmitDefaultValue = false, Order = 8)]
        public string? LogoName { get; set; }

        /// <summary>
        /// The logo unique id
        /// </summary>
        [DataMember(Name = "logoGuid", EmitDefaultValue = false, Order = 9)]
        public string? LogoGuid { get; set; }

        public Theme()
        {
            // Every theme starts with FormOptions as its parameter options.
            parameterOptions = new FormOptions();
        }

        public Theme(int themeId) : this()
        {
            ID = themeId;
        }

        /// <summary>
        /// Get Theme information from Database
        /// </summary>
        public void GetDataFromDb(cf_theme cf_t)
        {
            if (cf_t == null)
            {
                return;
            }

            if (HasParameterOptions)
            {
                FieldDefinitionOptions defOption = (this.parameterOptions as FieldDefinitionOptions)!;

                if (defOption.ElementSelected != null)
                {
                    GetAllDataFromDb(cf_t, defOption.ElementSelected);
                    return;
                }
            }

            GetAllDataFromDb(cf_t);
        }

        /// <summary>
        /// Get DataContract version from DB version
        /// </summary>
        public void GetAllDataFromDb(cf_theme cf_t, string[]? elementsSelected = null)
        {
            // Unselected text fields become empty strings here; unlike null, an empty string is
            // still written out despite EmitDefaultValue = false.
            this.Type = elementsSelected != null ? (this.IsSelected<Theme, string?>(f => f.Type, elementsSelected) ? cf_t.type : "") : cf_t.type;
            this.Name = elementsSelected != null ? (this.IsSelected<Theme, string?>(f => f.Name, elementsSelected) ? cf_t.name : "") : cf_t.name;
            this.ID = elementsSelected != null ? (this.IsSelected<Theme, int>(f => f.ID, elementsSelected) ? cf_t.id : 0) : cf_t.id;
            this.Json = elementsSelected != null ? (this.IsSelected<Theme, string?>(f => f.Json, elementsSelected) ? cf_t.json : "") : cf_t.json;
            this.Css = elementsSelected != null ? (this.IsSelected<Theme, string?>(f => f.Css, elementsSelected) ? cf_t.css : "") : cf_t.css;
            if (this.Css != null)
            {
                // Every occurrence of the h1 header selector in the stored CSS becomes h2 on read,
                // and WriteDataToDb saves the rewritten text.
                this.Css = this.Css.Replace(".cf-section-header h1", ".cf-section-header h2");
            }
            this.Show = elementsSelected != null ? (this.IsSelected<Theme, int?>(f => f.Show, elementsSelected) ? cf_t.show : null) : cf_t.show;
            // This must follow the Show assignment, since GetShowThemeName reads Show; when Show
            // is not selected, Show is null, so the name is null even if ShowThemeName is
            // selected.
            this.ShowThemeName = elementsSelected != null ? (this.IsSelected<Theme, string?>(f => f.ShowThemeName, elementsSelected) ? GetShowThemeName() : null) : GetShowThemeName();
            this.LogoID = elementsSelected != null ? (this.IsSelected<Theme, int?>(f => f.LogoID, elementsSelected) ? cf_t.logo_id : null) : cf_t.logo_id;
            // Logo name and unique id are filled only when a logo id is set and the row's logo is
            // loaded; an unselected LogoID is null, so this check fails and both are cleared.
            if (this.LogoID != null && cf_t.logo != null)
            {
                this.LogoName = elementsSelected != null ? (this.IsSelected<Theme, string?>(f => f.LogoName, elementsSelected) ? cf_t.logo.file_table.file_name : null) : cf_t.logo.file_table.file_name.ToString();
                this.LogoGuid = elementsSelected != null ? (this.IsSelected<Theme, string?>(f => f.LogoGuid, elementsSelected) ? cf_t.logo.file_table.unique_id.ToString() : null) : cf_t.logo.file_table.unique_id.ToString();
            }
            else
            {
                this.LogoName = null;
                this.LogoGuid = null;
            }
        }

        /// <summary>
        /// Opens its own context, which is also stored in the base model's _DB field and disposed
        /// when the block ends. Returns the name of the theme whose id equals Show, or null when
        /// Show is null or no theme has that id.
        /// </summary>
        private string? GetShowThemeName()
        {
            if (Show != null)
            {
                using (IFormsEntities db = _DB = new CymeTixEntities())
                {
                    cf_theme? showTheme = db.cf_theme.FirstOrDefault(t => t.id == (int)Show);
                    if (showTheme != null)
                    {
                        return showTheme.name;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Write current data to cf_theme object
        /// </summary>
        public void WriteDataToDb(cf_theme cf_t, bool cascade = false)
        {
            cf_t.type = Type;
            cf_t.name = Name;
            cf_t.json = Json;
            cf_t.css = Css;
            // logo_id is cleared first, so it stays null unless the check below passes; show is
            // not cleared, so a failed check leaves the row's show unchanged.
            cf_t.logo_id = null;
            // && binds tighter than ||, so the context opens only when the show pair or the logo
            // pair is fully set.
            if (Show != null && ShowThemeName != null || LogoID != null && LogoName != null)
            {
                using (IFormsEntities db = _DB = new CymeTixEntities())
                {
                    if (Show != null && ShowThemeName != null)
                    {
                        cf_theme? showTheme = db.cf_theme.FirstOrDefault(t => t.id == Show);
                        // The name match is an exact, case-sensitive string comparison in memory.
                        // Example: Show 5 with ShowThemeName "Blue" sets show to 5 only if theme 5
                        // is named "Blue".
                        if (showTheme != null && showTheme.name == ShowThemeName)
                        {
                            cf_t.show = Show;
                        }
                    }
                    if (LogoID != null && LogoName != null)
                    {
                        logo? logo = db.logo.FirstOrDefault(l => l.logo_id == LogoID);
                        // The logo is accepted only if its stored file name equals LogoName
                        // exactly.
                        if (logo != null && logo.file_table.file_name == LogoName)
                        {
                            cf_t.logo_id = LogoID;
                        }
                    }
                }
            }
        }
    }
}
