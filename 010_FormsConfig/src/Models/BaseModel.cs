namespace FormsConfig.Models
{
    /// <summary>
    /// The model of the configuration page and its container; the tabs load their settings by their own actions.
    /// </summary>
    public class BaseModel
    {
    }
}
