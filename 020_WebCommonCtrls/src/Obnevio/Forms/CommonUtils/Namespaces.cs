// Namespaces of Obnevio.Forms.CommonUtils that files import but of which they name no type.
namespace Obnevio.Forms.CommonUtils.Collections { }
namespace Obnevio.Forms.CommonUtils.DataTypeConverter { }
namespace Obnevio.Forms.CommonUtils.Expression.Custom { }
namespace Obnevio.Forms.CommonUtils.Loggers { }
namespace Obnevio.Forms.CommonUtils.Logging { }
namespace Obnevio.Forms.CommonUtils.Logs { }
namespace Obnevio.Forms.CommonUtils.Redaction { }
namespace Obnevio.Forms.CommonUtils.Resources { }
namespace Obnevio.Forms.CommonUtils.Contracts { }
