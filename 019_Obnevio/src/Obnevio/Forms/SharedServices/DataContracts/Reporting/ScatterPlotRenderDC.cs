/*
 * Render-side contracts for the scatter plot. ScatterPlotRenderDC holds a dot view and a bar view,
 * each with its own data, an x date range and a y range. Dot points derive from DataDetail and
 * carry fixed type and color strings that let a client tell instances from medians. Bars carry a
 * scatter_section type, their own dates and a list of InstanceDetailDC.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts.Reporting
{
  [DataContract(Name = "scatterPlotRenderDC")]
  public class ScatterPlotRenderDC
  {
    [DataMember(Name = "scatterPlotRenderDotsDC")]
    public ScatterPlotRenderDotsDC ScatterPlotRenderDotsDC { get; set; }

    [DataMember(Name = "scatterPlotRenderBarsDC")]
    public ScatterPlotRenderBarsDC ScatterPlotRenderBarsDC { get; set; }
  }

  [DataContract(Name = "scatterPlotRenderBarsDC")]
  public class ScatterPlotRenderBarsDC
  {
    [DataMember(Name = "data")]
    public List<ScatterPlotBarData> ScatterPlotBarData { get; set; }

    [DataMember(Name = "x_axis")]
    public X_Axis X_Axis { get; set; }

    [DataMember(Name = "y_axis")]
    public Y_Axis Y_Axis { get; set; }
  }

  [DataContract(Name = "data")]
  public class ScatterPlotBarData
  {
    /// <summary>
    /// A public field rather than a property, still serialized because of DataMember; its
    /// initializer sets the type string a client reads.
    /// </summary>
    [DataMember(Name = "type")]
    public string Type = "scatter_section";

    [DataMember(Name = "startDate")]
    public DateTime? StartDate { get; set; }

    [DataMember(Name = "endDate")]
    public DateTime? EndDate { get; set; }

    /// <summary>
    /// Nullable here, unlike the non-nullable y_data of DataDetail, so a bar may carry no y value.
    /// </summary>
    [DataMember(Name = "y_data")]
    public double? Y_Data { get; set; }

    [DataMember(Name = "sectionLabel")]
    public string SectionLabel { get; set; }

    [DataMember(Name = "details")]

    public List<InstanceDetailDC> InstanceDetails { get; set; }

    [DataMember(Name = "barDetail")]
    public ScatterPlotDetail BarDetail { get; set; }

  }

  /// <summary>
  /// Has no DataContract or DataMember attributes, unlike the other types in this file.
  /// </summary>
  public class BarAndMedianLists
  {
    public List<ScatterPlotBarData> barData { get; set; }
    public List<MedianData> medianData { get; set; }
  }

  [DataContract(Name = "scatterPlotRenderDotsDC")]
  public class ScatterPlotRenderDotsDC
  {
    [DataMember(Name = "data")]
    public ScatterPlotData ScatterPlotData { get; set; }

    [DataMember(Name = "x_axis")]
    public X_Axis X_Axis { get; set; }
    
    [DataMember(Name = "y_axis")]
    public Y_Axis Y_Axis { get; set; }

    [DataMember(Name = "legend")]
    public List<Legend> Legend { get; set; }

    [DataMember(Name = "percentileList")]
    public List<Percentile> PercentileList { get; set; }
  }

  [DataContract(Name = "legend")]
  public class Legend
  {
    [DataMember(Name = "id")]
    public string Id { get; set; }

    [DataMember(Name = "fullName")]
    public string FullName { get; set; }

    [DataMember(Name = "color")]
    public string Color { get; set; }
  }

  [DataContract(Name = "percentile")]  
  public class Percentile
  {
    [DataMember(Name = "label")]
    public string Label { get; set; }

    /// <summary>
    /// Y is a double and Value an int, both nullable, so either may be absent for a given label.
    /// </summary>
    [DataMember(Name = "y")]
    public double? Y { get; set; }

    [DataMember(Name = "value")]
    public int? Value { get; set; }
  }

  /// <summary>
  /// Unlike ScatterPlotDetail, both bounds are non-nullable, so an unset axis reports
  /// DateTime.MinValue.
  /// </summary>
  [DataContract(Name = "x_axis")]  
  public class X_Axis
  {
    [DataMember(Name = "startDateTime")]
    public DateTime StartDateTime { get; set; }

    [DataMember(Name = "endDateTime")]

    public DateTime EndDateTime { get; set; }
  }

  [DataContract(Name = "y_axis")] 
  public class Y_Axis
  {
    [DataMember(Name = "min")]
    public double? Min { get; set; }

    [DataMember(Name = "max")]

    public double? Max { get; set; }
  }

  /// <summary>
  /// Holds instance points and median points as two lists, which the dot view serializes under the
  /// key data.
  /// </summary>
  [DataContract(Name = "data")]  
  public class ScatterPlotData
  {
    [DataMember(Name = "instance")]
    public List<InstanceData> InstanceDataSet { get; set; }

    [DataMember(Name = "median")]
    public List<MedianData> MedianDataSet { get; set; }
  }

  [DataContract(Name = "instanceData")]
  public class InstanceData : DataDetail
  {
    [DataMember(Name = "type")]
    public string Type = "scatter_instance";

    [DataMember(Name = "color")]
    public string Color = ColorConst.INSTANCE_DOT_COlOR; //#DEDEDE
  }

  [DataContract(Name = "medianData")]
  public class MedianData : DataDetail
  {
    [DataMember(Name = "type")]
    public string Type = "median";

    [DataMember(Name = "color")]
    public string Color = ColorConst.MEDIAN_DOT_COlOR; //#0DA88B
  }

  /// <summary>
  /// Common point fields for instance and median dots: an id, a date on x, a numeric y with a
  /// tooltip string, and the instance details.
  /// </summary>
  [DataContract(Name = "DetailData")]
  public class DataDetail
  {
    [DataMember(Name = "id")]
    public string Id { get; set; }

    [DataMember(Name = "x_data")]
    public DateTime X_Data { get; set; }

    [DataMember(Name = "y_data")]
    public double Y_Data { get; set; }

    [DataMember(Name = "y_data_tooltip")]
    public string Y_Data_ToolTip { get; set; }

    [DataMember(Name = "details")]
    public InstanceDetailDC InstanceDetails { get; set; }
  }

  /// <summary>
  /// Hex color strings assigned to the Color fields of InstanceData and MedianData.
  /// </summary>
  public class ColorConst
  {
    public const string INSTANCE_DOT_COlOR = "#DEDEDE";
    public const string MEDIAN_DOT_COlOR = "#0DA88B";
  }
}
