using UnityEngine;

namespace ChartboostSDK
{
	/// <summary>
	/// Error code ontained by the CBDidFailToLoadInterstitial callback
	/// </summary>
	public enum CBImpressionError
	{
		Internal,
		InternetUnavailable,
		TooManyConnections,
		WrongOrientation,
		FirstSessionInterstitialsDisabled,
		NetworkFailure,
		NoAdFound, 
		/// <summary>
		/// The explicit 8 skips 7; later members continue from 9, so ErrorDisplayingView is 18.
		/// </summary>
		ImpressionAlreadyVisible = 8,
		NoHostActivity, 
		UserCancellation,
		InvalidLocation,
		VideoUnAvailable, 
		VideoIdMissing,
		ErrorPlayingVideo,
		
		// Cache Error	
		InvalidResponse,
		AssetsDownloadFailure,
		
		// Show Error
		ErrorCreatingView,
		ErrorDisplayingView	    	
	}
}
