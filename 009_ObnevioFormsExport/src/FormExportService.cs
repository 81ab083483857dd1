/*
 * Exposes an export service that sends each request, by data type, to a specification object that
 * writes the result into the temporary file folder. Callers can also delete those files by name.
 * The async entry runs the sync export and logs exceptions instead of rethrowing them. Each export
 * first marks the caller's role data dirty, keyed by SID plus tenant id.
 */
using System;
using System.ServiceModel;
using System.IO;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.CommonUtils.SharedDataContract;

namespace Obnevio.Forms.Export
{
    /// <summary>
    /// Per-call instancing gives every request a new object, so ExportFolder is read from
    /// InstallProperty each time. Exception details are included in faults sent to clients.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true, InstanceContextMode = InstanceContextMode.PerCall, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class FormExportService : global::FormsModel.SharedContracts.IFormExportService, global::FormsModel.SharedContracts.IServiceContract
    {
        string ExportFolder = InstallProperty.TempFileFolderPath;

        /// <summary>
        /// Returns nothing. A failure inside the export is logged with the ExportFailure code
        /// through a newly created entity context and is not passed back to the caller.
        /// </summary>
        public void ExportProcessData_Async(ReportingExportParameters para)
        {
            try
            {
                CymeTixRoles.Current.SetDirty(para.CurrentUser.SID + Convert.ToString(para.CurrentUser.TenantId));
                ExportProcessData_Sync(para);
            }
            catch (System.Exception ex)
            {
                using (CymeTixEntities entities = new CymeTixEntities())
                using (GeneralEntityContext appContext = new GeneralEntityContext(entities))
                {
                    FormsLoggingService.Current.HandleError(appContext, CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.ExportFailure, true));
                }
            }
        }

        /// <summary>
        /// A data type outside the four handled values returns an empty FileExportResultMessage
        /// rather than failing.
        /// </summary>
        public FileExportResultMessage ExportProcessData_Sync(ReportingExportParameters para)
        {
            FileExportResultMessage exportResult = new FileExportResultMessage();
            CymeTixRoles.Current.SetDirty(para.CurrentUser.SID + Convert.ToString(para.CurrentUser.TenantId));

            if (para.DataType == ExportDataType.InProcessForms)
            {
                InstancesExportSpecifications instanceSpecification = new InstancesExportSpecifications(Service.ServiceContext.Current, para, para.CurrentUser);
                exportResult = instanceSpecification.DoExport(ExportFolder);
            }
            else if (para.DataType == ExportDataType.AnalyzedReport)
            {
                SummarizeReportExportSpecifications analyzedReportSpecification = new SummarizeReportExportSpecifications(Service.ServiceContext.Current, para, para.CurrentUser);
                exportResult = analyzedReportSpecification.DoExport(ExportFolder);
            }
            else if (para.DataType == ExportDataType.MyTasks)
            {
                TasksExportSpecifications taskSpecification = new TasksExportSpecifications(Service.ServiceContext.Current, para, para.CurrentUser);
                exportResult = taskSpecification.DoExport(ExportFolder);
            }
            else if (para.DataType == ExportDataType.StaticReport)
            {
                StaticReportExportSpecifications staticReportSpecification = new StaticReportExportSpecifications(Service.ServiceContext.Current, para, para.CurrentUser);
                exportResult = staticReportSpecification.DoExport(ExportFolder);
            }
            return exportResult;
        }

        public void DeleteExportTempFile(string fileName)
        {
            // fileName comes from the caller. A rooted name replaces the folder in Path.Combine,
            // and ".." segments can climb out of it, so the resolved path is checked before
            // deleting.
            string filePath = Path.Combine(ExportFolder, fileName);
            if (!IsInsideFolder(ExportFolder, filePath))
            {
                // Paths that resolve outside the folder are ignored silently.
                return;
            }
            IOUtil.Current.SafeDeleteFile(filePath);
        }

        private static bool IsInsideFolder(string folder, string filePath)
        {
            // Both paths are resolved to absolute form. A null or empty folder means the current
            // directory.
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            // The trailing separator keeps a sibling folder such as "temp2" from passing the
            // prefix test for "temp".
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(filePath);
            // The prefix comparison ignores case.
            return fullPath.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }
    }
}
