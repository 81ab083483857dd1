using System.Collections.Generic;

namespace FormsModel.DomainServices
{
    /// <summary>
    /// The e-mail addresses found for a list of Forms users, and the users for whom none was found.
    /// </summary>
    public class UserEmailDetails
    {
        public List<string> EmailAddressList { get; set; }

        public List<string> UserWithNoEmailAddressFoundList { get; set; }
    }
}
