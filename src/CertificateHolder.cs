/*
 * Holds one X509 certificate in a static field, null until assigned.
 */
using System.Security.Cryptography.X509Certificates;

namespace App.Controls
{
    internal sealed class CertificateHolder { internal static X509Certificate ServerCertificate; }
}
