/*
 * Filter settings for instance and task queries, as a plain object with no logic. Nullable dates
 * and flags mean a criterion was not given. The Status and TaskStatus lists are not created here,
 * so they stay null unless set or deserialized. Date, StepTypes and WorkerStatuses are plain
 * strings, and nothing here parses them.
 */
namespace Obnevio.Forms.EntityModels
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel.DataAnnotations;
  using System.Data.Entity.Spatial;
  using System.Diagnostics.CodeAnalysis;

  [ExcludeFromCodeCoverage]
  public class JsonFilter
  {
    public int Form { get; set; }

    public List<int> Status { get; set; }

    public List<int> TaskStatus { get; set; }

    public int Step { get; set; }

    public int Stage { get; set; }

    public int Initiator { get; set; }

    public string Date { get; set; }

    public MetricStatus ItemStatus { get; set; }

    public DateTime? StartDateFrom { get; set; }

    public DateTime? StartDateTo { get; set; }

    public DateTime? EndDateFrom { get; set; }

    public DateTime? EndDateTo { get; set; }

    public DateTime? EndDateTimeTo { get; set; }

    public bool? IncludeWeekends { get; set; }

    public string InstanceName { get; set; }

    public string StepTypes { get; set; }

    public string WorkerStatuses { get; set; }

    public InstanceRetrievalMode RetrievalMode { get; set; }

    public bool? NegationTaskStatus { get; set; }
  }
}
