using UnityEngine;
using System;
/// <summary>
/// バナーのコールバック定義
/// </summary>
public interface NendAdBannerCallback{
	/// <summary>
	/// バナー読み込み成功のコールバック
	/// </summary>
	void OnFinishLoadBanner();
	/// <summary>
	/// バナークリックのコールバック
	/// </summary>
	void OnClickBannerAd();
	/// <summary>
	/// 広告受信成功コールバック
	/// </summary>
	void OnReceiveBannerAd();
	/// <summary>
	/// 広告受信失敗のコールバック
	/// </summary>
	void OnFailToReceiveBannerAd(NendErrorCode errorCode, String message);
	/// <summary>
	/// 広告をクリック下の後、広告画面を閉じるときのコールバック
	/// </summary>
	void OnDismissScreen ();
}
