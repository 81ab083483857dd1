/*
 * Data filled in while a save to the repository runs and then returned to the caller. It holds the
 * main document and its folder, the action history and dataset XML entries, the repository name,
 * and details of each imported attachment.
 */
namespace FormsModel.RoutingModels
{
    using System;
    using System.Collections.Generic;
    [Serializable]
    public class SaveToObnevioHistoryContext:FormsHistoryContext
    {
        public FormsSTRDocumentInfo ActionHistory { get; set; }
        public FormsSTRDocumentInfo BpDataXML { get; set; }
        public String FolderId { get; set; }
        public String FolderName { get; set; }
        public String FolderPath { get; set; }
        public String DocumentId { get; set; }
        public String DocumentName { get; set; }
        public String DocumentPath { get; set; }
        public String RepositoryName { get; set; }
        /// <summary>
        /// The four attachment lists are appended together, one entry each per imported attachment,
        /// so a given index refers to the same attachment in all four.
        /// </summary>
        public List<String> AttachmentFolderIds { get; set; } = new List<String>();
        public List<String> AttachmentIds { get; set; } = new List<String>();
        public List<String> AttachmentNames { get; set; } = new List<String>();
        public List<String> AttachmentFolders { get; set; } = new List<String>();
    }

    public class FormsSTRDocumentInfo
    {
        public String Name { get; set; }
        public String EntryId { get; set; }
        public String FolderPath { get; set; }
        public String FolderId { get; set; }
    }
}
