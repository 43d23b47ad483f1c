/*
 * Declares a put of a ComLicenceReservationDto and a read of session licence information; neither
 * call takes a key parameter.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface ISessionLicenceServerClient
	{
		System.Threading.Tasks.Task PutSessionInformationComLicencesAsync(ComLicenceReservationDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<SessionLicenceReadDto> GetSessionInformationLicencesAsync(System.Threading.CancellationToken cancellationToken);
    }
}
