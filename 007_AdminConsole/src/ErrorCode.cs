/*
 * Defines a closed set of client-side error codes as static instances of a class with a private
 * constructor. Each instance pairs a code string with a string.Format message that ClientException
 * fills in.
 */
namespace AdminConsole
{
    /// <summary>
    /// クライアントで表示するエラーのコードとメッセージ。
    /// サーバのエラー(ErrorInfo)はサーバのコードをそのまま使い、ここではクライアントで判定するものを定義する。
    /// </summary>
    public class ErrorCode
    {
        /// <summary>
        /// 接続エラーのコードの接頭辞（通信断、接続先なし、タイムアウト、TLS）
        /// </summary>
        public const string ERROR_CODE_CONNECTION = "0xFF";

        /// <summary>
        /// ユーザ認証失敗（サーバが返すコード。セッション切れでも返る）
        /// </summary>
        public static readonly ErrorCode USR_AuthenticationFailure = new ErrorCode("0x0902", "ユーザ認証に失敗しました");

        /// <summary>
        /// フォルダ作成失敗 {0}:パス
        /// </summary>
        public static readonly ErrorCode USR_FSCreateFailure = new ErrorCode("0xFE01", "フォルダの作成に失敗しました：{0}");

        /// <summary>
        /// ログインしていないセッション {0}:セッションID
        /// </summary>
        public static readonly ErrorCode USR_SessionNotFound = new ErrorCode("0xFE02", "セッションが見つかりません：{0}");

        /// <summary>
        /// 予期しないエラー {0}:例外のメッセージ
        /// </summary>
        public static readonly ErrorCode SYS_UnexpectedError = new ErrorCode("0xFE00", "予期しないエラーが発生しました：{0}");

        /// <summary>
        /// Connection codes are built from the prefix, giving "0xFF01" to "0xFF04". A caller can
        /// therefore recognise a connection failure by checking that a code starts with
        /// ERROR_CODE_CONNECTION.
        /// </summary>
        public static readonly ErrorCode CON_CommunicationFailure = new ErrorCode(ERROR_CODE_CONNECTION + "01", "サーバとの通信に失敗しました");
        public static readonly ErrorCode CON_EndpointNotFound = new ErrorCode(ERROR_CODE_CONNECTION + "02", "サーバに接続できません");
        public static readonly ErrorCode CON_Timeout = new ErrorCode(ERROR_CODE_CONNECTION + "03", "サーバとの通信がタイムアウトしました");
        public static readonly ErrorCode CON_SecurityFailure = new ErrorCode(ERROR_CODE_CONNECTION + "04", "サーバとの安全な接続を確立できませんでした");

        /// <summary>
        /// Code and Message are set only in the constructor, so callers cannot alter the shared
        /// instances.
        /// </summary>
        public string Code { get; private set; }

        /// <summary>
        /// メッセージ（string.Formatの書式）
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// The constructor is private so that no codes exist beyond the static fields above.
        /// </summary>
        private ErrorCode(string code, string message)
        {
            Code = code;
            Message = message;
        }
    }
}
