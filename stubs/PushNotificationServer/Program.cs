/*
 * Stand-in for the push notification server's master (net.tcp ".../lfpushnotification", the address the routing
 * service and the configuration site call): hosts PushNotificationService on 127.0.0.1 at the port given as the
 * first argument (8734 by default), net.tcp without security as a custom binding (binary encoding over TCP). It
 * prints "ready", then one line for each notification, and runs until its input closes.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Obnevio.PushNotificationService.SharedContracts;

namespace PushNotificationServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8734;
            var service = new PushNotificationService();
            service.Notified += n => Console.WriteLine($"notify {n.RecipientSid} {n.Application} {n.Topic} {n.Message}");
            var host = new ServiceHost(service);
            var binding = new CustomBinding(new BinaryMessageEncodingBindingElement(), new TcpTransportBindingElement());
            host.AddServiceEndpoint(typeof(IPushNotificationService), binding, $"net.tcp://127.0.0.1:{port}/lfpushnotification");
            host.Open();
            Console.WriteLine("ready");
            Console.In.ReadToEnd();
            host.Close();
            return 0;
        }
    }
}
