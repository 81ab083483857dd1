namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class sp_edit_task_property_results
    {
    }
}
