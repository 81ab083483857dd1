using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Obnevio.Forms.CommonUtils.Attachments;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.RepositoryAccess;

namespace Obnevio.Forms.CommonUtils.SaveToObnevio
{
    /// <summary>
    /// The save to the repository of a whole business process (is_savetolf): each submission's attachments, and its
    /// data XML when the process includes it, become documents in the root folder of the process's repository
    /// profile, named after the form, the instance and the submission.
    /// </summary>
    public class LFSaveToLfService
    {
        private readonly int _LastSubmissionId;
        private readonly cf_business_processes _BpHead;
        private readonly cf_bp_main_instances _MainInstance;
        private readonly cf_forms _MappedForm;
        private readonly cf_submissions _CurrentSubmission;
        private readonly List<cf_bp_attachment_data> _Attachments;

        public LFSaveToLfService(int lastSubmissionId, cf_business_processes bpHead, cf_bp_main_instances mainInstance, cf_forms mappedForm, cf_submissions currentSubmission, List<cf_bp_attachment_data> attachments)
        {
            _LastSubmissionId = lastSubmissionId;
            _BpHead = bpHead;
            _MainInstance = mainInstance;
            _MappedForm = mappedForm;
            _CurrentSubmission = currentSubmission;
            _Attachments = attachments;
        }

        public int ProcessId { get; set; }
        public string FormsHost { get; set; }
        public bool IsBpDataSaved { get; set; }
        public int PrintFormat { get; set; }
        public string DefaultDateFormat { get; set; }
        public string BpDataStr { get; set; }

        public void Execute()
        {
            var profile = _BpHead.global_lfrepo_profiles.FirstOrDefault()
                ?? throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.E_STL_OBNEVIO_INFORMATION_INCORRECT);
            using (var session = Session.LogIn(new RepositoryRegistration(profile.server, profile.repository), profile.username,
                string.IsNullOrEmpty(profile.password) ? string.Empty : LFEncryptionProvider.Decrypt(profile.password)))
            {
                var folder = (FolderInfo)Entry.GetEntryInfo(@"\", session);
                string name = $"{_MappedForm.name} {_MainInstance.bp_instance_id}-{_CurrentSubmission?.submission_id ?? _LastSubmissionId}";
                if (IsBpDataSaved && BpDataStr != null)
                {
                    using (var data = new MemoryStream(Encoding.UTF8.GetBytes(BpDataStr)))
                    {
                        folder.CreateDocument(name, null).WriteElectronicFile(data, "xml");
                    }
                }
                foreach (var attachment in _Attachments)
                {
                    using (var content = AttachmentHelper.Instance.GetAttachment(attachment))
                    {
                        folder.CreateDocument($"{name} {Path.GetFileNameWithoutExtension(attachment.file_name)}", null)
                            .WriteElectronicFile(content, Path.GetExtension(attachment.file_name).TrimStart('.'));
                    }
                }
            }
        }
    }
}
