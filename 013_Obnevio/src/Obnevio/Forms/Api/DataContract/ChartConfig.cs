/*
 * Maps chart settings between the cf_bp_chart_config database entity and a serialisable data
 * contract made of small nested models for display, category, series, layout and options. Reading
 * goes through InnerGetChartDataFromDb(entity), which fills or creates each nested model from the
 * entity's columns, and the static helpers run a filtered query and convert each row that way.
 * Writing goes through ConvertToDBModel, which copies the nested models back onto an entity, and
 * InnerWriteChartConfigInDb, which stamps view and business-process ids, inserts new charts and
 * saves. The write path needs _ViewRepository to be set first, which the Create and Update methods
 * do in their using blocks.
 */
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract
{
  #region ResultData Models
  [DataContract(Name = "chartDisplayInfo", Namespace = "")]
  public class ChartDisplayInfo : BaseModel
  {
    [DataMember(Order = 0, Name = "showChartOrReport")]
    public int? ShowChartOrReport { get; set; }
  }

  [DataContract(Name = "categoryCol", Namespace = "")]
  public class CategoryCol : BaseModel
  {
    [DataMember(Order = 0, Name = "id")]
    public string CategoryId { get; set; }
    [DataMember(Order = 1, Name = "title")]
    public string CategoryTitle { get; set; }
  } 
  
  [DataContract(Name = "seriesCol", Namespace = "")]
  public class SeriesCol : BaseModel
  {
    [DataMember(Order = 0, Name = "id")]
    public string SeriesId { get; set; }
    [DataMember(Order = 1, Name = "title")]
    public string SeriesTitle { get; set; }
    [DataMember(Order = 2, Name = "operation")]
    public int?  SeriesOperation { get; set; }
  }
  
  /// <summary>
  /// Unlike the other models this one does not derive from BaseModel, and neither conversion method
  /// in ChartConfig reads or fills the chartDataInfo member.
  /// </summary>
  [DataContract(Name = "chartDataInfo", Namespace = "")]
  public class ChartDataInfo
  {
    [DataMember(Order = 0, Name = "categoryCol")]
    public CategoryCol CategoryCol { get; set; }
    [DataMember(Order = 1, Name = "seriesCol")]
    public SeriesCol SeriesCol { get; set; }
  }
  
  [DataContract(Name = "chartLayoutInfo", Namespace = "")]
  public class ChartLayoutInfo : BaseModel
  {
    [DataMember(Order = 0, Name = "color")]
    public int? ChartColor { get; set; }
    [DataMember(Order = 1, Name = "colorCode")]
    public string ChartColorCode { get; set; }
  }

  [DataContract(Name = "chartOptions", Namespace = "")]
  public class ChartOptions : BaseModel
  {
    [DataMember(Order = 0, Name = "chartTitle")]
    public string ChartTitle { get; set; }
    [DataMember(Order = 1, Name = "showDataMarker")]
    public bool? ShowDataMarker { get; set; }
  }
  #endregion

  [DataContract(Name = "chartConfig", Namespace = "")]
  public class ChartConfig : BaseModel
  {
    /// <summary>
    /// Set by CreateChartConfigInDb and UpdateChartConfigInDb before InnerWriteChartConfigInDb
    /// runs, which uses it to insert new charts; it is disposed when those using blocks end.
    /// </summary>
    private ViewRepository _ViewRepository;

    [DataMember(Order = 0, Name = "chartId")]
    public int ChartId { get; set; }
    [DataMember(Order = 1, Name = "chartDisplayInfo")]
    public ChartDisplayInfo ChartDisplayInfo { get; set; }
    [DataMember(Order = 2, Name = "chartType")]
    public int? ChartType { get; set; }
    /// <summary>
    /// These top-level category and series models, not the ones inside ChartDataInfo, are the ones
    /// the conversions read and fill.
    /// </summary>
    [DataMember(Order = 3, Name="chartCategory")]
    public CategoryCol CategoryCol { get; set; }
    [DataMember(Order = 4, Name = "chartSeries")]
    public SeriesCol SeriesCol { get; set; }
    [DataMember(Order = 5, Name = "chartDataInfo")]
    public ChartDataInfo ChartDataInfo { get; set; }
    [DataMember(Order = 6, Name = "chartLayoutInfo")]
    public ChartLayoutInfo ChartLayoutInfo { get; set; }
    [DataMember(Order = 7, Name = "chartOptions")]
    public ChartOptions ChartOptions { get; set; }
    [DataMember(Order = 8, Name = "subViewId")]
    public int? SubViewId { get; set; }

    public ChartConfig() : base() { }

    /// <summary>
    /// use parameters to get chart data
    /// </summary>
    public static List<ChartConfig> GetChartDataFromDb(int? comparisonId, 
      Func<cf_bp_chart_config, bool> expr)
    {
      // All matching entities are loaded first, then each becomes a new ChartConfig; no match
      // gives an empty list.
      var chartConfigModel = GetChartDataModelFromDb(comparisonId, expr);
      var ret = new List<ChartConfig>();
      foreach (var data in chartConfigModel)
      {
        ret.Add(ConvertDbModelToDC(data));
      }
      return ret;
    }

    /// <summary>
    /// use db model to get chart
    /// </summary>
    public void GetChartDataFromDbByConfig(cf_bp_chart_config chartConfig)
    {
      using (_DB = new CymeTixEntities())
      {
        InnerGetChartDataFromDb(chartConfig);
      }
    }

    /// <summary>
    /// use chart id to get chart data
    /// </summary>
    public void GetChartDataFromDbById(int chartId)
    {
      using (_DB = new CymeTixEntities())
      {
        // FirstOrDefault yields null for an unknown id, and InnerGetChartDataFromDb then leaves
        // this object unchanged.
        var dbChartConfig = _DB.cf_bp_chart_config.Where(cc => cc.chart_id == chartId).FirstOrDefault();
        InnerGetChartDataFromDb(dbChartConfig);
      }
    }

    public void CreateChartConfigInDb(IEntityContext appContext, int? viewId, int? bpId)
    {
      using (_DB = new CymeTixEntities())
      using (_ViewRepository = new ViewRepository(appContext))
      {
        // Insertion still depends on this.ChartId being 0, and the viewId and bpId passed here
        // replace any SubViewId in the contract.
        InnerWriteChartConfigInDb(appContext, new cf_bp_chart_config(), viewId, bpId);
      }
    }

    public void UpdateChartConfigInDb(IEntityContext appContext, int? viewId, int? bpId)
    {
      // Example: ChartId 7 loads chart 7 through the repository and overwrites its columns in
      // place; ChartId 0 builds a new entity that the inner write inserts.
      if (this.ChartId > 0)
      {
        using (_ViewRepository = new ViewRepository(appContext))
        {
          var dbChartConf = _ViewRepository.FindChart(this.ChartId);
          InnerWriteChartConfigInDb(appContext, dbChartConf, viewId, bpId);
        }
      }
      else
      {
        using (_ViewRepository = new ViewRepository(appContext))
        {
          InnerWriteChartConfigInDb(appContext, new cf_bp_chart_config(), viewId, bpId);
        }
      }
    }

    /// <summary>
    /// use DC model to convert DB model
    /// </summary>
    public cf_bp_chart_config ConvertToDBModel(cf_bp_chart_config chartConfig = null)
    {
      // Omitting the argument builds a new entity; passing one updates it, and any nested model
      // that is null leaves its columns as they were.
      if (chartConfig == null)
      {
        chartConfig = new cf_bp_chart_config();
      }
      if (ChartDisplayInfo != null)
        chartConfig.show_chart_or_report = ChartDisplayInfo.ShowChartOrReport;
      // ChartType is copied even when null, so it can clear the column, unlike the grouped fields.
      chartConfig.chart_type = ChartType;
      if (CategoryCol != null)
      {
        chartConfig.category_id = CategoryCol.CategoryId;
        chartConfig.category_title = CategoryCol.CategoryTitle;
      }
      if (SeriesCol != null)
      {
        chartConfig.series_id = SeriesCol.SeriesId;
        chartConfig.series_title = SeriesCol.SeriesTitle;
        chartConfig.series_operation = SeriesCol.SeriesOperation;
      }
      if (ChartLayoutInfo != null)
      {
        chartConfig.chart_color = ChartLayoutInfo.ChartColor;
        chartConfig.chart_color_code = ChartLayoutInfo.ChartColorCode;
      }
      if (ChartOptions != null)
      {
        chartConfig.chart_title = ChartOptions.ChartTitle;
        chartConfig.show_data_marker = ChartOptions.ShowDataMarker;
      }
      // A null SubViewId keeps the entity's current subview_id.
      if (SubViewId != null)
        chartConfig.subview_id = SubViewId;
      return chartConfig;
    }

    #region private
    public static List<cf_bp_chart_config> GetChartDataModelFromDb(int? comparisonId, Func<cf_bp_chart_config, bool> expr)
    {
      var chartConfig = new ChartConfig();
      // An instance is needed only because the query helper is an instance method; the temporary
      // object is not returned.
      return chartConfig.InnerGetChartDataFromDb(comparisonId, expr);
    }

    public static ChartConfig ConvertDbModelToDC(cf_bp_chart_config chart)
    {
      var chartConfig = new ChartConfig();
      chartConfig.InnerGetChartDataFromDb(chart);
      return chartConfig;
    }

    private List<cf_bp_chart_config> InnerGetChartDataFromDb(int? comparisonId, Func<cf_bp_chart_config, bool> expr)
    {
      using (_DB = new CymeTixEntities())
      {
        // expr is a Func rather than an Expression, so Where binds to Enumerable.Where: rows are
        // read from the table and filtered in memory, and ToList materialises them before the
        // context is disposed.
        return _DB.cf_bp_chart_config.Where(expr)
                                     .ToList();
      }
    }

    private void InnerWriteChartConfigInDb(IEntityContext appContext, cf_bp_chart_config chartConfig, int? viewId, int? bpId)
    {
      using (_DB = new CymeTixEntities())
      {
        // Contract values are copied first and viewId and bpId are written over them, so viewId
        // always wins over SubViewId.
        chartConfig = ConvertToDBModel(chartConfig);
        chartConfig.subview_id = viewId;
        chartConfig.bp_id = bpId;
        // Only a chart with id 0 is added; an entity loaded for update is just modified.
        if (this.ChartId == 0)
          _ViewRepository.InsertChart(chartConfig);

        // appContext.Commit runs before SaveChanges on the local context.
        appContext.Commit();
        _DB.SaveChanges();
      }
    }

    private void InnerGetChartDataFromDb(cf_bp_chart_config chartConfig)
    {
      using (_DB = new CymeTixEntities())
      {
        if (chartConfig != null)
        {
          // Each nested model is created when missing and otherwise reused, so existing references
          // stay valid and only their values change.
          if (ChartDisplayInfo == null)
            ChartDisplayInfo = new ChartDisplayInfo();
          ChartDisplayInfo.ShowChartOrReport = chartConfig.show_chart_or_report;
          ChartType = chartConfig.chart_type;

          if (CategoryCol == null)
            CategoryCol = new CategoryCol();
          CategoryCol.CategoryId = chartConfig.category_id;
          CategoryCol.CategoryTitle = chartConfig.category_title;
          if (SeriesCol == null)
            SeriesCol = new SeriesCol();
          SeriesCol.SeriesId = chartConfig.series_id;
          SeriesCol.SeriesTitle = chartConfig.series_title;
          SeriesCol.SeriesOperation = chartConfig.series_operation;

          if (ChartLayoutInfo == null)
            ChartLayoutInfo = new ChartLayoutInfo();
          ChartLayoutInfo.ChartColor = chartConfig.chart_color;
          ChartLayoutInfo.ChartColorCode = chartConfig.chart_color_code;

          if (ChartOptions == null)
            ChartOptions = new ChartOptions();
          ChartOptions.ChartTitle = chartConfig.chart_title;
          ChartOptions.ShowDataMarker = chartConfig.show_data_marker;
          // ChartId and SubViewId come from the entity, so a later update call on this object
          // targets the same row.
          ChartId = chartConfig.chart_id;
          SubViewId = chartConfig.subview_id;
        }
      }
    }
    #endregion
  }
}
