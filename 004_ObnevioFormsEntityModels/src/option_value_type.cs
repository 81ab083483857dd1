/*
 * How the value of a list option is read.
 */
namespace Obnevio.Forms.EntityModels
{
    public enum option_value_type
    {
        Text,
        Number
    }
}
