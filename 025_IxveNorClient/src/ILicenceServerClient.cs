/*
 * Declares asynchronous calls to read, post, refresh and delete a licence, to post or put a demo,
 * and to read the licence holder, schema and specialist dealer data. PostLicenceAsync and
 * PutDemoAsync take the same LicenceWriteDto, while PutLicenceAsync and PostDemoAsync take no
 * body.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface ILicenceServerClient
	{
		System.Threading.Tasks.Task DeleteLicenceAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<LicenceReadDto> GetLicenceAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<LicensePostedDto> PostLicenceAsync(LicenceWriteDto body, System.Threading.CancellationToken cancellationToken);

		/// <summary>
		/// Takes no body, yet returns a RefreshLicenceResponseDto.
		/// </summary>
		System.Threading.Tasks.Task<RefreshLicenceResponseDto> PutLicenceAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task PostDemoAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task PutDemoAsync(LicenceWriteDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<LicenceHolderDto> GetLicenceHolderAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<LicenceSchemaDto> GetSchemaAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<SpecialistDealerDataDto> GetSpecialistDealerAsync(System.Threading.CancellationToken cancellationToken);
    }
}
