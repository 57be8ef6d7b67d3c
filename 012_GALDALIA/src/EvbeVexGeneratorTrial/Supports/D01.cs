using System;

namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
    internal class D01 : Exception
    {
        /// <summary>
        /// 例外メッセージ（例外の発生理由）の格納先を表わす変数
        /// </summary>
        /// <remarks>
        /// 例外が起こるタイミングによっては、null文字列が返却される可能性もあります。
        /// </remarks>
        private string ErrMessage;
    
        /// <summary>
        /// エラー: 入力データがシンボルの規格に適合しないことを示します。
        /// </summary>
        public static string ERR_MSG_INVALID_DATA_MESSAGE = "Invalid Data Message";

        /// <summary>
        /// エラー: 引数に与えられた値が、シンボルの規格を満たすように設計されたというプログラムの規約に準拠しなかったことを示します。
        /// </summary>
        /// <remarks>
        /// 入力規約を満たしているかどうかは、関数のドキュメントに記述されています。
        /// </remarks>
        public static string ERR_MSG_INVALID_PARAMETERS = "Invalid Parameters";

        public static string ERR_MSG_UNKNOWN = "Unknown";

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        /// <remarks>
        /// 例外のメッセージを格納する変数ErrMessageに対して、「未知の例外[ERR_MSG_UNKNOWN]」を設定する。
        /// </remarks>
        public D01()
        {
            ErrMessage = ERR_MSG_UNKNOWN;
        }

        /// <summary>
        /// このクラスのコンストラクタです。
        /// </summary>
        /// <param name="errMessage">例外を発生させることとなった原因[メッセージ]を記述した文字列です。</param>
        public D01(String errMessage)
        {
            ErrMessage = errMessage;
        }

        /// <summary>
        /// 例外が発生した理由を返します。
        /// </summary>
        /// <returns>例外の発生理由</returns>
       public string getError()
        {
            return ErrMessage;
        }
    }
}
