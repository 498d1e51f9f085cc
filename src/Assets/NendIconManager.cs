using UnityEngine;
using System;

/// <summary>
/// アイコンのコールバック定義
/// </summary>
public interface NendAdIconCallback{
	/// <summary>
	/// 読み込み成功のコールバック
	/// </summary>
	void OnFinishLoadIcon(  );
	/// <summary>
	/// バナークリックのコールバック
	/// </summary>
	void OnClickIconAd();
	/// <summary>
	/// 広告受信成功コールバック
	/// </summary>
	void OnReceiveIconAd();
	/// <summary>
	/// 広告受信失敗のコールバック
	/// </summary>
	void OnFailToReceiveIconAd( NendErrorCode errorCode, String message );
}
