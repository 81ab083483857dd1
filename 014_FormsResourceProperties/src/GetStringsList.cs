/*
 * Builds a dictionary that maps property names to text from the string properties of the Resources
 * and NoTranslate classes, read through reflection, and reports the last write time of the
 * Resources.resx file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Web.Hosting;

namespace FormsResource.Properties {
    public class GetStringsList {
        public string LocalizeFunctionName { get; set; }

        public static DateTime GetLastWriteTime() {
            // When MapPath returns null, the path is built under the application base directory
            // instead.
            string path = HostingEnvironment.MapPath( "~/Properties/Resources.resx" ) ?? Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "Properties", "Resources.resx" );
            return File.GetLastWriteTime( path );
        }

        /// <summary>
        /// NoTranslate is loaded second, so a name found in both classes keeps the NoTranslate
        /// value.
        /// </summary>
        public static Dictionary<string, string> MakeDict() {
            var items = new Dictionary<string, string>();

            // Load in properties defined in Resources.Designer.cs
            LoadStrings( items, typeof( Resources ).GetProperties( BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic ) );

            // Load in additional properties defined in NoTranslate
            LoadStrings( items, typeof( NoTranslate ).GetProperties() );

            return items;
        }

        public static void LoadStrings( Dictionary<string, string> items, PropertyInfo[] props ) {
            foreach ( PropertyInfo prop in props ) {
                // Properties of any other type are skipped, and GetValue is called with a null
                // target, as static properties need.
                if ( prop.PropertyType == typeof( string ) ) {
                    items[prop.Name] = (string)prop.GetValue( null, null );
                }
            }
        }
    }
}
