/// <summary>
/// 広告受信エラーコード
/// </summary>
public enum NendErrorCode {
	/// <summary>
	/// 広告サイズがGraphicView以上に大きいとき
	/// </summary>
	AD_SIZE_TOO_LARGE = 0,
	/// <summary>
	/// 不正なレスポンスタイプのとき
	/// </summary>
	INVALID_RESPONSE_TYPE = 1,
	/// <summary>
	/// 広告リクエスト失敗（タイムアウトが発生）
	/// </summary>
	FAILED_AD_REQUEST = 2,
	/// <summary>
	/// 広告受信できないとき
	/// </summary>
	FAILED_AD_DOWNLOAD = 3,
	/// <summary>
	/// AndroidのみのSize指定と異なるサイズで受信したとき
	/// </summary>
	AD_SIZE_DIFFERENCES = 4,
}
