using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    /// <summary>A prediction server project: the id of its engine.</summary>
    [DataContract(Name = "predictionProject")]
    public class PredictionProjectDC
    {
        [DataMember(Name = "engineId")]
        public string EngineId { set; get; }
    }

    /// <summary>A prediction server's answer: the predicted value and the number of training rows it rests on.</summary>
    [DataContract(Name = "prediction")]
    public class PredictionDC
    {
        [DataMember(Name = "value")]
        public double Value { set; get; }

        [DataMember(Name = "rowCount")]
        public int RowCount { set; get; }
    }
}
