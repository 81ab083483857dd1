/*
 * Describes one export column: its attribute type, internal and display names, optional grouping
 * id, allowed values and count. ListVariableColumn adds an other-choice flag and a single value.
 */
using System;
using System.Collections.Generic;

namespace Obnevio.Forms.Export
{
    public class ExportColumn
    {
        public Guid? AttributesGroupingId { get; set; }
        public string AttributeType { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public List<string> PossibleValues { get; set; }
        public int? Count { get; set; }
    }

    public class ListVariableColumn : ExportColumn
    {
        public bool IsOtherChoice { get; set; }
        public string Value { get; set; }
    }
}
