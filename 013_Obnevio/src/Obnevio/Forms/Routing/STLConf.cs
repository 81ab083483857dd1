using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.RepositoryAccess;
namespace Obnevio.Forms.Routing
{
    [DataContract(Name = "stlConf", Namespace = "")]
    public class STLConf
    {

        /// <summary>
        /// Gets or sets the name of the document.
        /// </summary>
        /// <value>The name of the document.</value>
        [DataMember(Name = "docName", EmitDefaultValue = false)]
        public string DocumentName { get; set; }

        /// <summary>
        /// Gets or sets the folder path.
        /// </summary>
        /// <value>The folder path.</value>
        [DataMember(Name = "folderPath", EmitDefaultValue = false)]
        public string FolderPath { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [save in different path].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [save in different path]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "saveInDifferentPath", EmitDefaultValue = true)]
        public bool SaveInDifferentPath { get; set; }

        /// <summary>
        /// Gets or sets the volume.
        /// </summary>
        /// <value>The volume.</value>
        [DataMember(Name = "volume", EmitDefaultValue = false)]
        public string Volume { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [save as].
        /// </summary>
        /// <value><c>true</c> if [save as]; otherwise, <c>false</c>.</value>
        [DataMember(Name = "saveAs", EmitDefaultValue = true)]
        public bool SaveAs { get; set; }

        /// <summary>
        /// Gets or sets the save format.
        /// </summary>
        /// <value>The save format.</value>
        [DataMember(Name = "saveFormat", EmitDefaultValue = false)]
        public string SaveFormat { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [save BP to XML].
        /// </summary>
        /// <value><c>true</c> if [save BP to XML]; otherwise, <c>false</c>.</value>
        [DataMember(Name = "saveBPtoXML", EmitDefaultValue = true)]
        public bool SaveBPtoXML { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [save history].
        /// </summary>
        /// <value><c>true</c> if [save history]; otherwise, <c>false</c>.</value>
        [DataMember(Name = "saveHistory", EmitDefaultValue = true)]
        public bool SaveHistory { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [save form data in rtf field as text].
        /// </summary>
        /// <value><c>true</c> if [save form data in rtf field as text]; otherwise, <c>false</c>.</value>
        [DataMember(Name = "saveRTFAsPlainText", EmitDefaultValue = true)]
        public bool SaveRTFAsPlainText { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [save form data in rtf field as text into folder field]. Same part as SaveRTFAsPlainText
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [save form data in rtf field as text]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "folderSaveRTFAsPlainText", EmitDefaultValue = true)]
        public bool FolderSaveRTFAsPlainText { get; set; }

        /// <summary>
        /// Gets or sets the document relationship.
        /// </summary>
        /// <value>The document relationship.</value>
        [DataMember(Name = "docRelationship", EmitDefaultValue = false)]
        public STLConfDocLink DocumentRelationship { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [save to link group].
        /// </summary>
        /// <value><c>true</c> if [save to link group]; otherwise, <c>false</c>.</value>
        [DataMember(Name = "saveToLinkGroup",  EmitDefaultValue = true)]
        public bool SaveToLinkGroup { get; set; }

        /// <summary>
        /// Gets or sets the map to template.
        /// </summary>
        /// <value>The map to template.</value>
        [DataMember(Name = "mapToTemplate", Order = 10, EmitDefaultValue = false)]
        public string MapToTemplate { get; set; }

        /// <summary>
        /// Gets or sets the folder template.
        /// </summary>
        /// <value>The folder template.</value>
        [DataMember(Name = "folderTemplate", Order = 11, EmitDefaultValue = false)]
        public string FolderTemplate { get; set; }

        /// <summary>
        /// Gets or sets the MTT list.
        /// </summary>
        /// <value>The MTT list.</value>
        [DataMember(Name = "MTTlist", Order = 12, EmitDefaultValue = false)]
        public List<FieldMapping> MTTlist { get; set; }

        /// <summary>
        /// Gets or sets the FT list.
        /// </summary>
        /// <value>The FT list.</value>
        [DataMember(Name = "FTlist", Order = 13, EmitDefaultValue = false)]
        public List<FieldMapping> FTlist { get; set; }

        /// <summary>
        /// Gets or sets the Geography
        /// </summary>
        /// <value>The Geography</value>
        [DataMember(Name = "geography",  Order = 14, EmitDefaultValue = false)]
        public string Geography { get; set; }

        /// <summary>
        /// Validate the Configured STL Task
        /// </summary>
        /// <param name="routingErrors"></param>
        /// <param name="process"></param>
        /// <param name="seqFlowList"></param>
        /// <param name="parentTask"></param>
        internal void Validate(List<FormsModel.RoutingModels.RoutingValidationError> routingErrors, RoutingProcess process, ref List<SequenceFlow> seqFlowList, ServiceTask parentTask, Session conn, bool isAttachment, List<string> volumeList, List<STLConfDocLink> linkList, List<string> templateList, List<Obnevio.RepositoryAccess.FieldInfo> fieldList)
        {
            //to see if the doc name is missing
            string error = null;
            FormsModel.RoutingModels.RoutingValidationError rve = null;

            if (string.IsNullOrEmpty(this.DocumentName))
            {
                error = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_STL_NO_DOC_NAME, parentTask.Name, process.Name);
                rve = parentTask.CreateRoutingError(process, error, "STR_VALIDATE_STL_NO_DOC_NAME");
                routingErrors.Add(rve);
            }
            if ((SaveInDifferentPath) && string.IsNullOrEmpty(this.FolderPath)
                || (!isAttachment && string.IsNullOrEmpty(FolderPath)))
            {
                error = string.Format(FormsResource.Properties.Resources.STL_VALIDATE_STL_NO_FOLDER_PATH, parentTask.Name, process.Name);
                rve = parentTask.CreateRoutingError(process, error, "STL_VALIDATE_STL_NO_FOLDER_PATH");
                routingErrors.Add(rve);
            }

            if (conn != null)
            {
                if (this.Volume != "")
                {
                    bool flag = false;
                    flag = volumeList.Exists(v => v == this.Volume);
                    if (!flag)
                    {
                        error = string.Format(FormsResource.Properties.Resources.STL_VALIDATE_STL_INVALID_VOLUME, parentTask.Name, process.Name);
                        rve = parentTask.CreateRoutingError(process, error, "STL_VALIDATE_STL_INVALID_VOLUME");
                        routingErrors.Add(rve);
                    }
                }
            }

            if (isAttachment)
            {
                if (conn != null)
                {
                    if (this.DocumentRelationship != null)
                    {
                        if (this.DocumentRelationship.Id != 0 || this.DocumentRelationship.RightLink != null)
                        {
                            bool flag = false;
                            flag = linkList.Exists(l => l.Id == this.DocumentRelationship.Id && l.RightLink == this.DocumentRelationship.RightLink);
                            if (!flag)
                            {
                                error = string.Format(FormsResource.Properties.Resources.STL_VALIDATE_STL_INVALID_DOCRELATION, parentTask.Name, process.Name);
                                rve = parentTask.CreateRoutingError(process, error, "STL_VALIDATE_STL_INVALID_DOCRELATION");
                                routingErrors.Add(rve);
                            }
                        }
                    }
                }
            }
            if (conn != null)
            {
                if (this.MapToTemplate != "" && this.MapToTemplate != "<STR_NO_TEMPLATE>")    //<STR_NO_TEMPLATE> added to avoid legacy process from missing template mapping
                {
                    if (!templateList.Contains(this.MapToTemplate))
                    {
                        error = string.Format(FormsResource.Properties.Resources.STL_VALIDATE_STL_MTT, parentTask.Name, process.Name);
                        rve = parentTask.CreateRoutingError(process, error, "STL_VALIDATE_STL_MTT");
                        routingErrors.Add(rve);
                    }
                }

                foreach (FieldMapping fm in this.MTTlist ?? new List<FieldMapping>())
                {
                    if (!fieldList.Exists(a => a.Name == fm.Field ))
                    {
                        error = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_STL_NON_EXIST_FIELD, fm.Field, parentTask.Name, process.Name);
                        rve = parentTask.CreateRoutingError(process, error, "STR_VALIDATE_STL_NON_EXIST_FIELD");
                        routingErrors.Add(rve);
                    }
                    else if ((fieldList.First(fl => fl.Name == fm.Field).GetEffectiveRights() & Obnevio.RepositoryAccess.FieldRights.Edit) != Obnevio.RepositoryAccess.FieldRights.Edit)
                    {
                        error = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_STL_READ_ONLY_FIELD, fm.Field, parentTask.Name, process.Name);
                        rve = parentTask.CreateRoutingError(process, error, "STR_VALIDATE_STL_READ_ONLY_FIELD");
                        routingErrors.Add(rve);
                    }
                }
            }
            if (conn != null)
            {
                if (!isAttachment)      //folder
                {
                    if (this.FolderTemplate != "") //if folder templeate is no set, we ignore folder mapping
                    {
                        if ((FolderTemplate != "<STR_SAME_FORM_TEMPLATE>") || (this.MapToTemplate != "")) //if same as form is selected and no MTT, we ignore folder mapping since it's the same as MTT
                        {
                            if (this.FolderTemplate != "<STR_LEAVE_TEMPLATE>" && this.FolderTemplate != "<STR_NO_TEMPLATE>" )  //<STR_NO_TEMPLATE> added to avoid legacy process from missing template mapping
                            {
                                string ft = (this.FolderTemplate == "<STR_SAME_FORM_TEMPLATE>") ? this.MapToTemplate : this.FolderTemplate;
                                if (!templateList.Contains(ft) && ft != "<STR_NO_TEMPLATE>")
                                {
                                    error = string.Format(FormsResource.Properties.Resources.STL_VALIDATE_STL_FT, parentTask.Name, process.Name);
                                    rve = parentTask.CreateRoutingError(process, error, "STL_VALIDATE_STK_FT");
                                    routingErrors.Add(rve);
                                }
                            }
                        }
                    }
                    foreach (FieldMapping fm in this.FTlist ?? new List<FieldMapping>())
                    {
                        if (!fieldList.Exists(a => a.Name == fm.Field))
                        {
                            error = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_STL_NON_EXIST_FOLDER_FIELD, fm.Field, parentTask.Name, process.Name);
                            rve = parentTask.CreateRoutingError(process, error, "STR_VALIDATE_STL_NON_EXIST_FOLDER_FIELD");
                            routingErrors.Add(rve);
                        }
                        else if ((fieldList.First(fl => fl.Name == fm.Field).GetEffectiveRights() & Obnevio.RepositoryAccess.FieldRights.Edit) != Obnevio.RepositoryAccess.FieldRights.Edit)
                        {
                            error = string.Format(FormsResource.Properties.Resources.STR_VALIDATE_STL_READ_ONLY_FIELD, fm.Field, parentTask.Name, process.Name);
                            rve = parentTask.CreateRoutingError(process, error, "STR_VALIDATE_STL_READ_ONLY_FIELD");
                            routingErrors.Add(rve);
                        }

                    }
                }
            }
        }
    }
}
