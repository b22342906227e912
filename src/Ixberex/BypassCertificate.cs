/*
 * Decides whether a UnityWebRequest accepts a server certificate: the raw bytes must parse and
 * build a valid X509 chain, and empty data is refused.
 */
using UnityEngine;
using UnityEngine.Networking;

namespace Ixberex
{
	using System.Security.Cryptography.X509Certificates;
	using System.Security.Cryptography;

	public class BypassCertificate : CertificateHandler
	{
		protected override bool ValidateCertificate(byte[] certificateData)
		{
			if (certificateData == null || certificateData.Length == 0)
			{
				return false;
			}

			try
			{
				X509Certificate2 certificate = new X509Certificate2(certificateData);
				X509Chain chain = new X509Chain();
				return chain.Build(certificate);
			}
			catch (CryptographicException)
			{
				// Unparsable certificate bytes are refused instead of throwing.
				return false;
			}
		}
	}
}
