/*
 * The kinds of forms audit events; an event's name in the audit trail is its class's name.
 */
namespace Obnevio.AuditTrail.Models.V1.Forms
{
    public class InstanceStart : AuditEvent { }

    public class InstanceViewDetail : AuditEvent { }

    public class TaskComplete : AuditEvent { }

    public class InstanceSkipStep : AuditEvent { }

    public class InstanceInterruptStep : AuditEvent { }

    public class InstanceRetryStep : AuditEvent { }

    public class InstanceRestartStep : AuditEvent { }
}
