using System.Diagnostics.Tracing;

namespace WebCommonCtrls
{
    public sealed partial class CymeTixLogger : EventSource, IApplicationLogger
    {
        /// <summary>
        /// Warning event for a value that does not fall within the given range
        /// </summary>
        [Event(39301, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void ValueDoesNotFallWithinRangeWarningAdmin(string message)
        {
            this.WriteEvent(39301, message);
        }

        /// <summary>
        /// Error event for a value that does not match the given regex
        /// </summary>
        [Event(9302, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void ValueDoesNotMatchRegex(string message)
        {
            this.WriteEvent(9302, message);
        }

        /// <summary>
        /// Warning event for a value that does not match the given regex
        /// </summary>
        [Event(29302, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void ValueDoesNotMatchRegexWarning(string message)
        {
            this.WriteEvent(29302, message);
        }

        /// <summary>
        /// Error event for a value that does not match the given regex
        /// </summary>
        [Event(19302, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void ValueDoesNotMatchRegexErrorAdmin(string message)
        {
            this.WriteEvent(19302, message);
        }

        /// <summary>
        /// Warning event for a value that does not match the given regex
        /// </summary>
        [Event(39302, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void ValueDoesNotMatchRegexWarningAdmin(string message)
        {
            this.WriteEvent(39302, message);
        }

        /// <summary>
        /// Error event for exceeding character limit of a string field
        /// </summary>
        [Event(9303, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void ValueExceedsCharacterLimit(string message)
        {
            this.WriteEvent(9303, message);
        }

        /// <summary>
        /// Warning event for exceeding character limit of a string field
        /// </summary>
        [Event(29303, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void ValueExceedsCharacterLimitWarning(string message)
        {
            this.WriteEvent(29303, message);
        }

        /// <summary>
        /// Error event for exceeding character limit of a string field
        /// </summary>
        [Event(19303, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void ValueExceedsCharacterLimitErrorAdmin(string message)
        {
            this.WriteEvent(19303, message);
        }

        /// <summary>
        /// Warning event for exceeding character limit of a string field
        /// </summary>
        [Event(39303, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void ValueExceedsCharacterLimitWarningAdmin(string message)
        {
            this.WriteEvent(39303, message);
        }

        /// <summary>
        /// Error event for having an invalid number of decimal places
        /// </summary>
        [Event(9304, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void InvalidNumberOfDecimalPlaces(string message)
        {
            this.WriteEvent(9304, message);
        }

        /// <summary>
        /// Warning event for having an invalid number of decimal places
        /// </summary>
        [Event(29304, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void InvalidNumberOfDecimalPlacesWarning(string message)
        {
            this.WriteEvent(29304, message);
        }

        /// <summary>
        /// Error event for having an invalid number of decimal places
        /// </summary>
        [Event(19304, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void InvalidNumberOfDecimalPlacesErrorAdmin(string message)
        {
            this.WriteEvent(19304, message);
        }

        /// <summary>
        /// Warning event for having an invalid number of decimal places
        /// </summary>
        [Event(39304, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void InvalidNumberOfDecimalPlacesWarningAdmin(string message)
        {
            this.WriteEvent(39304, message);
        }

        /// <summary>
        /// Error event for having an invalid time format
        /// </summary>
        [Event(9305, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void InvalidTimeFormat(string message)
        {
            this.WriteEvent(9305, message);
        }

        /// <summary>
        /// Warning event for having an invalid time format
        /// </summary>
        [Event(29305, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void InvalidTimeFormatWarning(string message)
        {
            this.WriteEvent(29305, message);
        }

        /// <summary>
        /// Error event for having an invalid time format
        /// </summary>
        [Event(19305, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void InvalidTimeFormatErrorAdmin(string message)
        {
            this.WriteEvent(19305, message);
        }

        /// <summary>
        /// Warning event for having an invalid time format
        /// </summary>
        [Event(39305, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void InvalidTimeFormatWarningAdmin(string message)
        {
            this.WriteEvent(39305, message);
        }

        /// <summary>
        /// Error event for having an invalid time range
        /// </summary>
        [Event(9306, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void InvalidTimeRange(string message)
        {
            this.WriteEvent(9306, message);
        }

        /// <summary>
        /// Warning event for having an invalid time range
        /// </summary>
        [Event(29306, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void InvalidTimeRangeWarning(string message)
        {
            this.WriteEvent(29306, message);
        }

        /// <summary>
        /// Error event for having an invalid time range
        /// </summary>
        [Event(19306, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void InvalidTimeRangeErrorAdmin(string message)
        {
            this.WriteEvent(19306, message);
        }

        /// <summary>
        /// Warning event for having an invalid time range
        /// </summary>
        [Event(39306, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void InvalidTimeRangeWarningAdmin(string message)
        {
            this.WriteEvent(39306, message);
        }

        /// <summary>
        /// Error event for having an invalid date format
        /// </summary>
        [Event(9307, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void InvalidDateFormat(string message)
        {
            this.WriteEvent(9307, message);
        }

        /// <summary>
        /// Warning event for having an invalid date format
        /// </summary>
        [Event(29307, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void InvalidDateFormatWarning(string message)
        {
            this.WriteEvent(29307, message);
        }

        /// <summary>
        /// Error event for having an invalid date format
        /// </summary>
        [Event(19307, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void InvalidDateFormatErrorAdmin(string message)
        {
            this.WriteEvent(19307, message);
        }

        /// <summary>
        /// Warning event for having an invalid date format
        /// </summary>
        [Event(39307, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void InvalidDateFormatWarningAdmin(string message)
        {
            this.WriteEvent(39307, message);
        }

        /// <summary>
        /// Error event for having an invalid date range
        /// </summary>
        [Event(9308, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void InvalidDateRange(string message)
        {
            this.WriteEvent(9308, message);
        }

        /// <summary>
        /// Warning event for having an invalid date range
        /// </summary>
        [Event(29308, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void InvalidDateRangeWarning(string message)
        {
            this.WriteEvent(29308, message);
        }

        /// <summary>
        /// Error event for having an invalid date range
        /// </summary>
        [Event(19308, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void InvalidDateRangeErrorAdmin(string message)
        {
            this.WriteEvent(19308, message);
        }

        /// <summary>
        /// Warning event for having an invalid date range
        /// </summary>
        [Event(39308, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void InvalidDateRangeWarningAdmin(string message)
        {
            this.WriteEvent(39308, message);
        }

        /// <summary>
        /// Error event for having an invalid choice
        /// </summary>
        [Event(9309, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void InvalidChoice(string message)
        {
            this.WriteEvent(9309, message);
        }

        /// <summary>
        /// Warning event for having an invalid choice
        /// </summary>
        [Event(29309, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void InvalidChoiceWarning(string message)
        {
            this.WriteEvent(29309, message);
        }

        /// <summary>
        /// Error event for having an invalid choice
        /// </summary>
        [Event(19309, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void InvalidChoiceErrorAdmin(string message)
        {
            this.WriteEvent(19309, message);
        }

        /// <summary>
        /// Warning event for having an invalid choice
        /// </summary>
        [Event(39309, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void InvalidChoiceWarningAdmin(string message)
        {
            this.WriteEvent(39309, message);
        }

        /// <summary>
        /// Error event for having an invalid number
        /// </summary>
        [Event(9310, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void ValueNotANumber(string message)
        {
            this.WriteEvent(9310, message);
        }

        /// <summary>
        /// Warning event for having an invalid number
        /// </summary>
        [Event(29310, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void ValueNotANumberWarning(string message)
        {
            this.WriteEvent(29310, message);
        }

        /// <summary>
        /// Error event for having an invalid number
        /// </summary>
        [Event(19310, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void ValueNotANumberErrorAdmin(string message)
        {
            this.WriteEvent(19310, message);
        }

        /// <summary>
        /// Warning event for having an invalid number
        /// </summary>
        [Event(39310, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void ValueNotANumberWarningAdmin(string message)
        {
            this.WriteEvent(39310, message);
        }

        /// <summary>
        /// Error event for having an invalid email format
        /// </summary>
        [Event(9311, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void InvalidEmailFormat(string message)
        {
            this.WriteEvent(9311, message);
        }

        /// <summary>
        /// Warning event for having an invalid email format
        /// </summary>
        [Event(29311, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void InvalidEmailFormatWarning(string message)
        {
            this.WriteEvent(29311, message);
        }

        /// <summary>
        /// Error event for having an invalid email format
        /// </summary>
        [Event(19311, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void InvalidEmailFormatErrorAdmin(string message)
        {
            this.WriteEvent(19311, message);
        }

        /// <summary>
        /// Warning event for having an invalid email format
        /// </summary>
        [Event(39311, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void InvalidEmailFormatWarningAdmin(string message)
        {
            this.WriteEvent(39311, message);
        }

        /// <summary>
        /// Error event for an error occuring in a form's validation logic
        /// </summary>
        [Event(9312, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void ErrorOccuredDuringFormsValidation(string message)
        {
            this.WriteEvent(9312, message);
        }


        /// <summary>
        /// Warning event for an error occuring in a form's validation logic
        /// </summary>
        [Event(29312, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void ErrorOccuredDuringFormsValidationWarning(string message)
        {
            this.WriteEvent(29312, message);
        }

        /// <summary>
        /// Error event for an error occuring in a form's validation logic
        /// </summary>
        [Event(19312, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void ErrorOccuredDuringFormsValidationErrorAdmin(string message)
        {
            this.WriteEvent(19312, message);
        }

        /// <summary>
        /// Warning event for an error occuring in a form's validation logic
        /// </summary>
        [Event(39312, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void ErrorOccuredDuringFormsValidationWarningAdmin(string message)
        {
            this.WriteEvent(39312, message);
        }

        /// <summary>
        /// Error event for having an invalid number of elements in a collection
        /// </summary>
        [Event(9313, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void InvalidNumberOfElementsInCollection(string message)
        {
            this.WriteEvent(9313, message);
        }

        /// <summary>
        /// Warning event for having an invalid number of elements in a collection
        /// </summary>
        [Event(29313, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void InvalidNumberOfElementsInCollectionWarning(string message)
        {
            this.WriteEvent(29313, message);
        }

        /// <summary>
        /// Error event for having an invalid number of elements in a collection
        /// </summary>
        [Event(19313, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void InvalidNumberOfElementsInCollectionErrorAdmin(string message)
        {
            this.WriteEvent(19313, message);
        }

        /// <summary>
        /// Warning event for having an invalid number of elements in a collection
        /// </summary>
        [Event(39313, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void InvalidNumberOfElementsInCollectionWarningAdmin(string message)
        {
            this.WriteEvent(39313, message);
        }

        /// <summary>
        /// Error event for a validation error when uploading a file
        /// </summary>
        [Event(9314, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void FileUploadValidationError(string message)
        {
            this.WriteEvent(9314, message);
        }

        /// <summary>
        /// Warning event for a validation error when uploading a file
        /// </summary>
        [Event(29314, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void FileUploadValidationErrorWarning(string message)
        {
            this.WriteEvent(29314, message);
        }

        /// <summary>
        /// Error event for a validation error when uploading a file
        /// </summary>
        [Event(19314, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void FileUploadValidationErrorErrorAdmin(string message)
        {
            this.WriteEvent(19314, message);
        }

        /// <summary>
        /// Warning event for a validation error when uploading a file
        /// </summary>
        [Event(39314, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void FileUploadValidationErrorWarningAdmin(string message)
        {
            this.WriteEvent(39314, message);
        }

        /// <summary>
        /// Error event for having an invalid attachment id
        /// </summary>
        [Event(9315, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void InvalidAttachmentId(string message)
        {
            this.WriteEvent(9315, message);
        }

        /// <summary>
        /// Warning event for having an invalid attachment id
        /// </summary>
        [Event(29315, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void InvalidAttachmentIdWarning(string message)
        {
            this.WriteEvent(29315, message);
        }

        /// <summary>
        /// Error event for having an invalid attachment id
        /// </summary>
        [Event(19315, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void InvalidAttachmentIdErrorAdmin(string message)
        {
            this.WriteEvent(19315, message);
        }

        /// <summary>
        /// Warning event for having an invalid attachment id
        /// </summary>
        [Event(39315, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void InvalidAttachmentIdWarningAdmin(string message)
        {
            this.WriteEvent(39315, message);
        }

        /// <summary>
        /// Error event for having an invalid file extension
        /// </summary>
        [Event(9316, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void InvalidFileExtension(string message)
        {
            this.WriteEvent(9316, message);
        }

        /// <summary>
        /// Warning event for having an invalid file extension
        /// </summary>
        [Event(29316, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void InvalidFileExtensionWarning(string message)
        {
            this.WriteEvent(29316, message);
        }

        /// <summary>
        /// Error event for having an invalid file extension
        /// </summary>
        [Event(19316, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void InvalidFileExtensionErrorAdmin(string message)
        {
            this.WriteEvent(19316, message);
        }

        /// <summary>
        /// Warning event for having an invalid file extension
        /// </summary>
        [Event(39316, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void InvalidFileExtensionWarningAdmin(string message)
        {
            this.WriteEvent(39316, message);
        }

        /// <summary>
        /// Error event for having an file with invalid file size
        /// </summary>
        [Event(9317, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void FileSizeExceededLimit(string message)
        {
            this.WriteEvent(9317, message);
        }

        /// <summary>
        /// Warning event for having an file with invalid file size
        /// </summary>
        [Event(29317, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void FileSizeExceededLimitWarning(string message)
        {
            this.WriteEvent(29317, message);
        }

        /// <summary>
        /// Error event for having an file with invalid file size
        /// </summary>
        [Event(19317, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void FileSizeExceededLimitErrorAdmin(string message)
        {
            this.WriteEvent(19317, message);
        }

        /// <summary>
        /// Warning event for having an file with invalid file size
        /// </summary>
        [Event(39317, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void FileSizeExceededLimitWarningAdmin(string message)
        {
            this.WriteEvent(39317, message);
        }

        /// <summary>
        /// Error event for a missing reason for an "other" choice
        /// </summary>
        [Event(9318, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void ReasonRequiredForOtherChoice(string message)
        {
            this.WriteEvent(9318, message);
        }

        /// <summary>
        /// Warning event for a missing reason for an "other" choice
        /// </summary>
        [Event(29318, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void ReasonRequiredForOtherChoiceWarning(string message)
        {
            this.WriteEvent(29318, message);
        }

        /// <summary>
        /// Error event for a missing reason for an "other" choice
        /// </summary>
        [Event(19318, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void ReasonRequiredForOtherChoiceErrorAdmin(string message)
        {
            this.WriteEvent(19318, message);
        }

        /// <summary>
        /// Warning event for a missing reason for an "other" choice
        /// </summary>
        [Event(39318, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void ReasonRequiredForOtherChoiceWarningAdmin(string message)
        {
            this.WriteEvent(39318, message);
        }

        /// <summary>
        /// Error event for exceeding the file upload limit
        /// </summary>
        [Event(9319, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void FileUploadLimitExceeded(string message)
        {
            this.WriteEvent(9319, message);
        }

        /// <summary>
        /// Warning event for exceeding the file upload limit
        /// </summary>
        [Event(29319, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void FileUploadLimitExceededWarning(string message)
        {
            this.WriteEvent(29319, message);
        }

        /// <summary>
        /// Error event for exceeding the file upload limit
        /// </summary>
        [Event(19319, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void FileUploadLimitExceededErrorAdmin(string message)
        {
            this.WriteEvent(19319, message);
        }

        /// <summary>
        /// Warning event for exceeding the file upload limit
        /// </summary>
        [Event(39319, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void FileUploadLimitExceededWarningAdmin(string message)
        {
            this.WriteEvent(39319, message);
        }

        /// <summary>
        /// Error event for having an aggregate exception when running the validation logic
        /// </summary>
        [Event(9320, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void FormsValidationAggregateException(string message)
        {
            this.WriteEvent(9320, message);
        }

        /// <summary>
        /// Warning event for having an aggregate exception when running the validation logic
        /// </summary>
        [Event(29320, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void FormsValidationAggregateExceptionWarning(string message)
        {
            this.WriteEvent(29320, message);
        }

        /// <summary>
        /// Error event for having an aggregate exception when running the validation logic
        /// </summary>
        [Event(19320, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void FormsValidationAggregateExceptionErrorAdmin(string message)
        {
            this.WriteEvent(19320, message);
        }

        /// <summary>
        /// Warning event for having an aggregate exception when running the validation logic
        /// </summary>
        [Event(39320, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void FormsValidationAggregateExceptionWarningAdmin(string message)
        {
            this.WriteEvent(39320, message);
        }

        /// <summary>
        /// Error event for an error occuring while converting the serialized request into a form object
        /// </summary>
        [Event(9321, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void UnexpectedErrorDuringFormParse(string message)
        {
            this.WriteEvent(9321, message);
        }

        /// <summary>
        /// Warning event for an error occuring while converting the serialized request into a form object
        /// </summary>
        [Event(29321, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void UnexpectedErrorDuringFormParseWarning(string message)
        {
            this.WriteEvent(29321, message);
        }

        /// <summary>
        /// Error event for an error occuring while converting the serialized request into a form object
        /// </summary>
        [Event(19321, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void UnexpectedErrorDuringFormParseErrorAdmin(string message)
        {
            this.WriteEvent(19321, message);
        }

        /// <summary>
        /// Warning event for an error occuring while converting the serialized request into a form object
        /// </summary>
        [Event(39321, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void UnexpectedErrorDuringFormParseWarningAdmin(string message)
        {
            this.WriteEvent(39321, message);
        }

        /// <summary>
        /// Error event for an error occuring while validation a collection field
        /// </summary>
        [Event(9322, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void UnexpectedErrorDuringValidateCollectionFields(string message)
        {
            this.WriteEvent(9322, message);
        }

        /// <summary>
        /// Warning event for an error occuring while validation a collection field
        /// </summary>
        [Event(29322, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void UnexpectedErrorDuringValidateCollectionFieldsWarning(string message)
        {
            this.WriteEvent(29322, message);
        }

        /// <summary>
        /// Error event for an error occuring while validation a collection field
        /// </summary>
        [Event(19322, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void UnexpectedErrorDuringValidateCollectionFieldsErrorAdmin(string message)
        {
            this.WriteEvent(19322, message);
        }

        /// <summary>
        /// Warning event for an error occuring while validation a collection field
        /// </summary>
        [Event(39322, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void UnexpectedErrorDuringValidateCollectionFieldsWarningAdmin(string message)
        {
            this.WriteEvent(39322, message);
        }

        /// <summary>
        /// Error event for having an invalid signature in the request header
        /// </summary>
        [Event(9323, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void InvalidSignature(string message)
        {
            this.WriteEvent(9323, message);
        }

        /// <summary>
        /// Warning event for having an invalid signature in the request header
        /// </summary>
        [Event(29323, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Warning)]
        public void InvalidSignatureWarning(string message)
        {
            this.WriteEvent(29323, message);
        }

        /// <summary>
        /// Error event for having an invalid signature in the request header
        /// </summary>
        [Event(19323, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Error)]
        public void InvalidSignatureErrorAdmin(string message)
        {
            this.WriteEvent(19323, message);
        }

        /// <summary>
        /// Warning event for having an invalid signature in the request header
        /// </summary>
        [Event(39323, Message = "{0}", Channel = EventChannel.Admin, Level = EventLevel.Warning)]
        public void InvalidSignatureWarningAdmin(string message)
        {
            this.WriteEvent(39323, message);
        }

        /// <summary>
        /// Error event for an error occuring while validating a field
        /// </summary>
        [Event(9333, Message = "{0}", Channel = EventChannel.Operational, Level = EventLevel.Error)]
        public void UnexpectedErrorDuringFieldValidation(string message)
        {
            this.WriteEvent(9333, message);
        }
    }
}
