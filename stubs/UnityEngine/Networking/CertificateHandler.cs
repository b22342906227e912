// Stand-in for Unity: the certificate check hook of UnityWebRequest (no request of the stand-in calls it).
namespace UnityEngine.Networking
{
	public class CertificateHandler
	{
		protected virtual bool ValidateCertificate(byte[] certificateData)
		{
			return false;
		}
	}
}
