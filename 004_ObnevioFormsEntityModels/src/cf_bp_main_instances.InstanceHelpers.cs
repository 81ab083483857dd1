/*
 * Works on an instance that is already loaded, reading its navigation collections and setting its
 * title without issuing a query through a context.
 */
using System;
using System.Linq;
using FormsResource;
using System.Xml;
using System.Data.Entity;

using Dataset = System.Xml.XmlDocument;
using DataTable = System.Data.DataTable;

namespace Obnevio.Forms.EntityModels
{
    public partial class cf_bp_main_instances
    {
        #region Query

        public cf_submissions GetLastSubmission()
        {
            // The highest submission_id counts as the last submission, and the result is null when
            // there are none.
            return cf_submissions.OrderByDescending( s => s.submission_id ).FirstOrDefault();
        }

        public cf_submissions GetLastSubmissionFromDate( DateTime dt )
        {
            // Only submissions created strictly before dt are considered, and the one among them
            // with the highest submission_id is returned, or null when there is none.
            return cf_submissions.Where( d => d.date_created < dt ).OrderByDescending( s => s.submission_id ).FirstOrDefault();
        }

        public void UpdateDynamicInstanceTitle( Dataset datasetXml, string title, bool titleNotConfigured )
        {
            // An empty or null title falls back to a resource format filled with the instance id,
            // for example "...17..." for instance 17. Which resource string is used depends on
            // titleNotConfigured.
            if ( titleNotConfigured )
            {
                this.title = (String.IsNullOrEmpty( title ) ? String.Format( FormsResource.Properties.Resources.STR_INSTANCE_TITLE_PREFIX, this.bp_instance_id ) : title);
            }
            else
            {
                this.title = (String.IsNullOrEmpty( title ) ? String.Format( FormsResource.Properties.Resources.STR_INSTANCE_TITLE_PREFIX_2, this.bp_instance_id ) : title);
            }
        }
        #endregion

        public cf_bp_worker_instances GetFirstWorkerInstance()
        {
            // The lowest instance_id counts as the first worker instance, and the result is null
            // when the collection is empty.
            return cf_bp_worker_instances.OrderBy( s => s.instance_id ).FirstOrDefault();
        }
    }
}
