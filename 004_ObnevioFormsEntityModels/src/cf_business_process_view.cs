namespace Obnevio.Forms.EntityModels.QueryObjects.Views
{
    using System;
    using System.Collections.Generic;

    public partial class cf_business_process_view
    {
    }
}
