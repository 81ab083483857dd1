namespace Obnevio.Forms.CommonUtils.Predictions
{
    /// <summary>A prediction run: computes and stores its predictions.</summary>
    public interface IPredictionAlgorithm
    {
        void RunPrediction();
    }
}
