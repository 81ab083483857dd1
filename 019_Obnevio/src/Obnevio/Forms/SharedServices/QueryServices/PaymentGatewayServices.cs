/*
 * Maps a payment_gateway entity to a PaymentGatewayDC; is_sandbox becomes true only when it equals
 * 1, and the nullable currency is read through .Value and cast to int.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.SharedServices.DataContracts;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    public class PaymentGatewayServices : ApiQueryServices
    {
        public PaymentGatewayDC ConvertToDataContract(payment_gateway payment_gateway)
        {
            return new PaymentGatewayDC()
            {
                Id = payment_gateway.id,
                Name = payment_gateway.name,
                IsSandbox = payment_gateway.is_sandbox == 1,
                Currency = (int)payment_gateway.currency.Value
            };
        }
    }
}
