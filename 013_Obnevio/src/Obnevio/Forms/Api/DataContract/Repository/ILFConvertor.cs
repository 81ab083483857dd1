/*
 * Generic one-method contract that converts a TFrom value into a TTo value.
 */
namespace Obnevio.Forms.Api.DataContract.Repository
{
    public interface ILFConvertor<TFrom, TTo>
    {
        TTo Convert(TFrom lfInfo);
    }
}
