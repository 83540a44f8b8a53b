/*
 * Generates signing key pairs and signs raw bytes with a private key string.
 */
namespace LicenseActivationManager.Application.Common.SignatureProviders;

public interface ISignatureProvider
{
    
    SignatureKeysPair GenerateKeysPair();

    byte[] CreateSignature(byte[] data, string privateKey);
    
}
