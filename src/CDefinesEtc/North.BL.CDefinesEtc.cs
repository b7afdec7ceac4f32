/*
 * Holds integer codes for progress messages, display language, applied-voltage settings and
 * terminal pairings. It also offers a lookup that turns a message code and a language code into
 * text. GetMessage reads a fixed six-row table whose row is the message code and whose column is 0
 * for Japanese and 1 for English.
 */
namespace CDefinesEtc
{
    /// <summary>
    /// 処理中に表示するメッセージ
    /// </summary>
    public class CLASS_MessageKind
    {
        public const int INITIALIZE = 0;
        public const int OPEN_SHORT_SEND_SETTINGS = 1;
        public const int OPEN_SHORT_TEST = 2;
        public const int LAYER_SHORT_SEND_SETTINGS = 3;
        public const int LAYER_SHORT_VCAL = 4;
        public const int LAYER_SHORT_TEST = 5;


        /// <summary>
        /// メッセージ定義（日本語, 英語）
        /// </summary>
        private static string[,] Messages = new string[6, 2]{
            {"初期化しています。","Initializing."},
            {"断線短絡試験:設定送信中","OPEN SHORT TEST:Sending settings."},
            {"断線短絡試験:実施中","OPEN SHORT TEST:Executing."},
            {"レイヤーショート試験:設定送信中","LAYER SHORT TEST:Sending settings."},
            {"レイヤーショート試験:電圧調整中","LAYER SHORT TEST:Voltage calibration."},
            {"レイヤーショート試験:実施中","LAYER SHORT TEST:Executing."}
        };

        /// <summary>
        /// メッセージを呼び出す
        /// </summary>
        /// <param name="inKind">呼び出したいデータタイプ（定数）</param>
        /// <param name="inLang">呼び出したい言語定義（定数）</param>
        /// <return>指定したメッセージのstringを戻す</return>
        public static string GetMessage(in int inKind, in int inLang)
        {
            // Any language other than the two defined, including UNKNOWN (-1), returns ERROR!
            // without touching the table. The kind is not checked, so a code outside 0 to 5 throws
            // IndexOutOfRangeException.
            if ((inLang != CLASS_LangType.JAPANESE) && (inLang != CLASS_LangType.ENGLISH))
            {
                return "ERROR!";
            }
            // Column order is the reverse of the constant values: JAPANESE (1) reads column 0 and
            // ENGLISH (0) reads column 1. For example, kind 2 with ENGLISH returns "OPEN SHORT
            // TEST:Executing.".
            return Messages[inKind, (inLang == CLASS_LangType.JAPANESE) ? 0 : 1];
        }
    }


    /// <summary>
    /// 言語定義
    /// </summary>
    public class CLASS_LangType
    {
        public int Value;
        public const int UNKNOWN = -1;
        public const int ENGLISH = 0;
        public const int JAPANESE = 1;

        /// <summary>
        /// A new instance stays UNKNOWN until a language is loaded or chosen in the selection
        /// dialog.
        /// </summary>
        public CLASS_LangType()
        {
            this.Value = CLASS_LangType.UNKNOWN;
        }
    }


    /// <summary>
    /// 印加電圧の定義クラス
    /// </summary>
    public class CLASS_Question
    {
        public int Voltage;
        public const int UNKNOWN = -1;
        public const int OTHER = -2;
        public int QuestionType;
        public const int TYPE_VOLTAGE = 10;


        /// <summary>
        /// Starts at 100 V with question type TYPE_VOLTAGE; UNKNOWN and OTHER are not assigned
        /// here.
        /// </summary>
        public CLASS_Question()
        {
            Voltage = 100; // 初期値
            QuestionType = CLASS_Question.TYPE_VOLTAGE; // 10
        }
    }

    /// <summary>
    /// 端子構成の定義クラス
    /// </summary>
    public class CLASS_Terminal
    {
        public const int ONE = 0;
        public const int UV = 10;
        public const int VW = 11;
        public const int WU = 12;
        public const int U1_U2 = 20;
        public const int V1_V2 = 21;
        public const int W1_W2 = 22;
        public const int U1_V2 = 30;
        public const int V1_W2 = 31;
        public const int W1_U2 = 32;
    }
}
