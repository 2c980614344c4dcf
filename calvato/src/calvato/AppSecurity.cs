using System;
using System.Security.Cryptography;
using System.Text;

namespace calvato
{
	/// <summary>
	/// Encrypts payment values for the order with the order service's public RSA key (PKCS#1
	/// v1.5 padding); the result is Base64. Only the holder of the private key can read them back.
	/// </summary>
	public class AppSecurity
	{
		private const string PUBLIC_KEY_MODULUS = "0Apn3BXV6Sx6OGJ/Lo8cgnDtK+7AfEKNekm8Mb3/YGp0ZkiU0f+AYxI6+NEfzn3Tl+FVmTNOW4hy8pS1TWeeBAfA0Df0UCACwZ2vbwBfX0qtJIjWYmfNXxZSe7mKO6JmkMl6rsrMfx7HXIStp4FJGIGUGs3NU8PU1iV7WMa4y2L0f+KmauQ9xIlL/ST2qANhdR23zVbwzSZsf5y4DPzcfk0LX1DYOzXp4yrgWtDxMuz9Ly1uJrGY7BzbL5VgSvY/iqSPokCaEiBYA7nGSWPkQ+kij5fH8DlCADjltgGKmjhZUdP7PdpnJx9cGMZlSbFVBw23N9awZ4GDPF/F4dWcYQ==";
		private const string PUBLIC_KEY_EXPONENT = "AQAB";

		public static string Encrypt(string Value)
		{
			RSAParameters key = new RSAParameters();
			key.Modulus = Convert.FromBase64String(PUBLIC_KEY_MODULUS);
			key.Exponent = Convert.FromBase64String(PUBLIC_KEY_EXPONENT);
			using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
			{
				rsa.ImportParameters(key);
				return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(Value), false));
			}
		}
	}
}
