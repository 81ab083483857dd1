/*
 * Reads and rewrites the image entries kept under five fixed keys of a theme object in form JSON.
 * The two Retrieve methods parse either a whole component string, whose theme sits at
 * settings.theme, or a bare theme, and hand each key to ParseValidImage, which keeps only entries
 * whose logoId parses as a Guid. UpdateModernFormImages walks the same keys with ReplaceImage,
 * which overwrites every entry whose id matches the pair's key and records its old logo path. It
 * then serializes the tree and swaps each recorded path in the text for the new one.
 */
using Obnevio.Forms.CommonUtils.Exceptions;
using Newtonsoft.Json.Linq;
using WebCommonCtrls;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Data.Entity;

namespace Obnevio.Forms.EntityModels
{
    public class ModernFormImageHelper
    {
        /// <summary>
        /// Entries are added in the fixed key order below. The list is created outside the
        /// delegate, so whatever the delegate added before it stopped is what gets returned.
        /// </summary>
        public static List<ModernFormImageInfo> RetrieveModernFormImages(string componentStr)
        {
            List<ModernFormImageInfo> images = new List<ModernFormImageInfo>();
            CommonUtility.IgnoreExceptions(() => { 
                dynamic content = JObject.Parse(componentStr);
                // The theme is read two levels down, first settings and then theme. A bare theme
                // JSON goes through RetrieveModernThemeImages instead, which reads the keys at the
                // top level.
                var theme = JSONUtility.GetJObject(JSONUtility.GetJObject(content, "settings"), "theme");
                ParseValidImage("fwImage", theme, images);
                ParseValidImage("fbbImage", theme, images);
                ParseValidImage("fhLogo", theme, images);
                ParseValidImage("fhImage", theme, images);
                ParseValidImage("fsImage", theme, images);
            });
            return images;
        }

        public static List<ModernFormImageInfo> RetrieveModernThemeImages(string themeJson)
        {
            List<ModernFormImageInfo> images = new List<ModernFormImageInfo>();
            CommonUtility.IgnoreExceptions(() => {
                JObject theme = JObject.Parse(themeJson);
                ParseValidImage("fwImage", theme, images);
                ParseValidImage("fbbImage", theme, images);
                ParseValidImage("fhLogo", theme, images);
                ParseValidImage("fhImage", theme, images);
                ParseValidImage("fsImage", theme, images);
            });
            return images;
        }

        /// <summary>
        /// A key whose entry is missing or fails the checks in RetrieveSingleImageInfo adds
        /// nothing, so the list holds only entries with a usable LogoId.
        /// </summary>
        private static void ParseValidImage(string key, JObject theme, List<ModernFormImageInfo> imgList)
        {
            var modernFormImageInfo = RetrieveSingleImageInfo(JSONUtility.GetJObject(theme, key));
            if (modernFormImageInfo != null)
            {
                imgList.Add(modernFormImageInfo);
            }
        }

        /// <summary>
        /// help get ModernFormApprovalCompletion image info
        /// </summary>
        /// <param name="obj">given Images</param>
        /// <returns>ModernFormImageInfo</returns>
        public static ModernFormImageInfo RetrieveSingleImageInfo(JObject obj)
        {
            // Null input, a deserialization failure caught below and a bad LogoId all give the
            // same null result, so callers test only one value.
            if (obj == null)
            {
                return null;
            }

            try
            {
                ModernFormImageInfo modernFormImageInfo = obj.ToObject<ModernFormImageInfo>();
                //verify the broken Images
                if (string.IsNullOrEmpty(modernFormImageInfo.LogoId) || !Guid.TryParse(modernFormImageInfo.LogoId, out Guid _))
                {
                    // An entry is kept only when LogoId parses as a Guid. An empty or non-Guid
                    // LogoId drops the entry even when Logo is set.
                    return null;
                }
                return modernFormImageInfo;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// The string changes only where an image id equals replacePair.Key. If anything throws,
        /// the catch returns componentStr as it was last assigned.
        /// </summary>
        public static string UpdateModernFormImages(string componentStr, KeyValuePair<int?, ModernFormImageInfo> replacePair)
        {
            List<string> oldFileUrls = new List<string>();
            try
            {
                dynamic content = JObject.Parse(componentStr);
                var theme = JSONUtility.GetJObject(JSONUtility.GetJObject(content, "settings"), "theme");
                ReplaceImage("fwImage", theme, replacePair, oldFileUrls);
                ReplaceImage("fbbImage", theme, replacePair, oldFileUrls);
                ReplaceImage("fhLogo", theme, replacePair, oldFileUrls);
                ReplaceImage("fhImage", theme, replacePair, oldFileUrls);
                ReplaceImage("fsImage", theme, replacePair, oldFileUrls);

                // Serializing here picks up the field edits ReplaceImage made on the parsed tree.
                // The path swaps below then act on that text.
                componentStr = ((object)content).ToString();
                foreach (var oldFileUrl in oldFileUrls)
                {
                    // Every occurrence of an old path anywhere in the JSON text takes the new Logo
                    // value, including copies outside the five theme entries.
                    componentStr = componentStr.Replace(oldFileUrl, replacePair.Value.Logo); // assign the new image path to thoes old img path 
                }
                return componentStr;
            }
            catch
            {
                //ignore exception when replacing the OD for ModernFormBackground style
                return componentStr;
            }
        }

        /// <summary>
        /// A match needs a non-null Id equal to replacePair.Key, so a null Key never matches
        /// anything.
        /// </summary>
        private static void ReplaceImage(string key, JObject theme, KeyValuePair<int?, ModernFormImageInfo> replacePair, List<string> oldFileUrls)
        {
            var obj = JSONUtility.GetJObject(theme, key);
            if (theme == null)
            {
                return;
            }
            CommonUtility.IgnoreExceptions(() =>
            {
                var fwImage = ((JToken)obj).ToObject<ModernFormImageInfo>();
                // replace old fwImage OD with new OD 
                if (fwImage.Id.HasValue && fwImage.Id == replacePair.Key)
                {
                    // All five fields are overwritten from the replacement, so a matched entry
                    // takes on the new image whole rather than mixing old and new values.
                    obj["id"] = replacePair.Value.Id;
                    obj["logoId"] = replacePair.Value.LogoId;
                    obj["logoName"] = replacePair.Value.LogoName;
                    obj["logo"] = replacePair.Value.Logo;
                    obj["isInternal"] = replacePair.Value.IsInternal;

                    //caching the img to replace in js string
                    if (!string.IsNullOrEmpty(fwImage.Logo))
                    {
                        // An empty old Logo is not recorded, because String.Replace throws when
                        // the value to find is empty.
                        oldFileUrls.Add(fwImage.Logo);
                    }
                };
            });
           
        }
    }
}
