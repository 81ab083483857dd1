/*
 * Defines a sealed ServiceContext subclass whose only member is an empty constructor, which runs
 * only the base parameterless constructor.
 */
using Obnevio.Forms.Service;

namespace Obnevio.Forms.Export
{
    sealed class FormExportServiceContext : ServiceContext
    {
        public FormExportServiceContext() 
        {}
    }
}
