/*
 * Returns the resource string for a name, or the name itself when none exists; null input returns
 * null.
 */
namespace FormsResource
{
	public static class ResourcesEx
	{
		public static string GetString(string resourceName)
		{
			if (resourceName == null)
			{
				return null;
			}

			var frmsResource = Properties.Resources.ResourceManager.GetString(resourceName);

			return frmsResource ?? resourceName;
		}
	}
}
