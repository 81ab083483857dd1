namespace Obnevio.Forms.EntityModels.Repositories
{
    /// <summary>
    /// Provides system environment variables for commonly used values and methods for modifying them.
    /// </summary>
    public interface ISystemSettingRepository : IEntityRepository<cf_options>
    {
        /// <summary>
        /// Retrieves a specified environment variable.
        /// </summary>
        /// <param name="option">The environment variable name.</param>
        /// <param name="AddIfNull">Boolean value for if a nonexistent environment variable should be created with a defult.</param>
        /// <param name="DefaultValue">Default value for the environment variable specified in AddIfNull.</param>
        /// <returns>Value of the specified environment variable if it exists or is created with AddIfNull.</returns>
        string GetFormsOptions(OptionKeys option, bool AddIfNull = false, string DefaultValue = null);

        /// <summary>
        /// Writes a specified value to the specified environment variable.
        /// </summary>
        /// <param name="option">The name of the environment variable to be changed.</param>
        /// <param name="value">The new value to be written to the environment variable.</param>
        void SetFormsOptions(OptionKeys option, string value);
    }
}
