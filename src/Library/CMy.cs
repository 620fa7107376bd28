namespace Library
{
  /// <summary>
  /// 作者共通の情報
  /// </summary>
  public static class CMy
  {
    /// <summary>
    /// 開発環境か（AboutC.DevEnv と同じもの。既定はデバッガ接続時）
    /// </summary>
    public static bool DevEnv = System.Diagnostics.Debugger.IsAttached;

    /// <summary>
    /// 最新情報のページ（アドレスはコードになく、空）
    /// </summary>
    public static string LatestInfoUrl = "";

    /// <summary>
    /// OS のビルド番号と UBR（Util.OsBuildUbr の out 先）
    /// </summary>
    public static int OsBuild, OsUbr;
  }
}
