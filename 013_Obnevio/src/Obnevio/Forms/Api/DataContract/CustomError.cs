/*
 * Data contract for a business process's custom error, written as customerror elements with no XML
 * namespace, and copied to and from a cf_bp_custom_errors entity row. CustomErrorList wraps a set
 * of them as customerrors.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.DataObjects;

namespace Obnevio.Forms.Api.DataContract
{
    [CollectionDataContract (Name = "customerrors", Namespace = "", ItemName = "customerror")]
    [KnownType(typeof(CustomError))]
    public class CustomErrorList : List<CustomError>
    {
    }


    [DataContract(Name = "customerror", Namespace = "")]
    public class CustomError : BaseModel
    {
        [DataMember (Order = 0, Name = "id")]
        public int Id { get; set; }


        [DataMember(Order = 1, Name = "bpId")]
        public int BusinessProcessId { get; set; }


        [DataMember(Order = 2, Name = "isDeleted")]
        public bool IsDeleted { get; set; }

        [DataMember (Order = 3, Name = "errorName")]
        public string ErrorName { get; set; }

        public CustomError()
        { }

        /// <summary>
        /// Copies every mapped column of the row into this object, including bp_id.
        /// </summary>
        public void GetDataFromDb(cf_bp_custom_errors error)
        {
            Id = error.error_id;
            BusinessProcessId = error.bp_id;
            IsDeleted = error.is_deleted;
            ErrorName = error.error_name;
        }

        /// <summary>
        /// Copies the id, deleted flag and name onto the row. BusinessProcessId is not written, so
        /// the row keeps whatever bp_id it already has.
        /// </summary>
        public void WriteDataToDb(cf_bp_custom_errors error)
        {
            error.error_id = Id;
            error.is_deleted = IsDeleted;
            error.error_name = ErrorName;
        }
    }
}
