namespace SPD.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SPD.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースに対し、
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_000_SPD {
            get {
                object obj = ResourceManager.GetObject("APP_000_SPD", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_001_バージョン情報 {
            get {
                object obj = ResourceManager.GetObject("APP_001_バージョン情報", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_002_オプション {
            get {
                object obj = ResourceManager.GetObject("APP_002_オプション", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_003_元に戻す {
            get {
                object obj = ResourceManager.GetObject("APP_003_元に戻す", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_004_やり直し {
            get {
                object obj = ResourceManager.GetObject("APP_004_やり直し", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_005_切り取り {
            get {
                object obj = ResourceManager.GetObject("APP_005_切り取り", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_006_コピー {
            get {
                object obj = ResourceManager.GetObject("APP_006_コピー", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_007_貼り付け {
            get {
                object obj = ResourceManager.GetObject("APP_007_貼り付け", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_008_削除 {
            get {
                object obj = ResourceManager.GetObject("APP_008_削除", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_009_すべて選択 {
            get {
                object obj = ResourceManager.GetObject("APP_009_すべて選択", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_010_検索 {
            get {
                object obj = ResourceManager.GetObject("APP_010_検索", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_011_下候補 {
            get {
                object obj = ResourceManager.GetObject("APP_011_下候補", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_012_上候補 {
            get {
                object obj = ResourceManager.GetObject("APP_012_上候補", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_013_置換 {
            get {
                object obj = ResourceManager.GetObject("APP_013_置換", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_014_データベースの解放 {
            get {
                object obj = ResourceManager.GetObject("APP_014_データベースの解放", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_015_データベースの最適化 {
            get {
                object obj = ResourceManager.GetObject("APP_015_データベースの最適化", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_016_データベースの新規作成 {
            get {
                object obj = ResourceManager.GetObject("APP_016_データベースの新規作成", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_017_データベース名の変更 {
            get {
                object obj = ResourceManager.GetObject("APP_017_データベース名の変更", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_018_データベースを開く {
            get {
                object obj = ResourceManager.GetObject("APP_018_データベースを開く", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_019_テーブルデータを開く {
            get {
                object obj = ResourceManager.GetObject("APP_019_テーブルデータを開く", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_020_テーブルの追加 {
            get {
                object obj = ResourceManager.GetObject("APP_020_テーブルの追加", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_021_テーブルの変更 {
            get {
                object obj = ResourceManager.GetObject("APP_021_テーブルの変更", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_022_テーブルの削除 {
            get {
                object obj = ResourceManager.GetObject("APP_022_テーブルの削除", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_023_ビューの追加 {
            get {
                object obj = ResourceManager.GetObject("APP_023_ビューの追加", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_024_ビューの変更 {
            get {
                object obj = ResourceManager.GetObject("APP_024_ビューの変更", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_025_ビューの削除 {
            get {
                object obj = ResourceManager.GetObject("APP_025_ビューの削除", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_026_インデックスの追加 {
            get {
                object obj = ResourceManager.GetObject("APP_026_インデックスの追加", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_027_インデックスの変更 {
            get {
                object obj = ResourceManager.GetObject("APP_027_インデックスの変更", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_028_インデックスの削除 {
            get {
                object obj = ResourceManager.GetObject("APP_028_インデックスの削除", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_029_トリガーの追加 {
            get {
                object obj = ResourceManager.GetObject("APP_029_トリガーの追加", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_030_トリガーの変更 {
            get {
                object obj = ResourceManager.GetObject("APP_030_トリガーの変更", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_031_トリガーの削除 {
            get {
                object obj = ResourceManager.GetObject("APP_031_トリガーの削除", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_032_新しいクエリ {
            get {
                object obj = ResourceManager.GetObject("APP_032_新しいクエリ", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_033_SQLファイルを開く {
            get {
                object obj = ResourceManager.GetObject("APP_033_SQLファイルを開く", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_034_名前をつけて保存 {
            get {
                object obj = ResourceManager.GetObject("APP_034_名前をつけて保存", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_035_の保存 {
            get {
                object obj = ResourceManager.GetObject("APP_035_の保存", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_036_実行 {
            get {
                object obj = ResourceManager.GetObject("APP_036_実行", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_037_スクリプト作成 {
            get {
                object obj = ResourceManager.GetObject("APP_037_スクリプト作成", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_038_SELECT {
            get {
                object obj = ResourceManager.GetObject("APP_038_SELECT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_039_UPDATE {
            get {
                object obj = ResourceManager.GetObject("APP_039_UPDATE", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_040_INSERT {
            get {
                object obj = ResourceManager.GetObject("APP_040_INSERT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_041_DELETE {
            get {
                object obj = ResourceManager.GetObject("APP_041_DELETE", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_042_CREATE {
            get {
                object obj = ResourceManager.GetObject("APP_042_CREATE", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_043_DROP {
            get {
                object obj = ResourceManager.GetObject("APP_043_DROP", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_044_クエリ {
            get {
                object obj = ResourceManager.GetObject("APP_044_クエリ", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_045_ファイル {
            get {
                object obj = ResourceManager.GetObject("APP_045_ファイル", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_046_クリップボード {
            get {
                object obj = ResourceManager.GetObject("APP_046_クリップボード", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_047_セッションの切断 {
            get {
                object obj = ResourceManager.GetObject("APP_047_セッションの切断", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_048_挿入 {
            get {
                object obj = ResourceManager.GetObject("APP_048_挿入", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_049_タブを閉じる {
            get {
                object obj = ResourceManager.GetObject("APP_049_タブを閉じる", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_050_フィルタの表示 {
            get {
                object obj = ResourceManager.GetObject("APP_050_フィルタの表示", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_051_フィルタの非表示 {
            get {
                object obj = ResourceManager.GetObject("APP_051_フィルタの非表示", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_052_フィルタの実行 {
            get {
                object obj = ResourceManager.GetObject("APP_052_フィルタの実行", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_053_フィルタの解除 {
            get {
                object obj = ResourceManager.GetObject("APP_053_フィルタの解除", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_054_デザインの反映 {
            get {
                object obj = ResourceManager.GetObject("APP_054_デザインの反映", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_055_最新の状態に更新 {
            get {
                object obj = ResourceManager.GetObject("APP_055_最新の状態に更新", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_056_テーブル名のコピー {
            get {
                object obj = ResourceManager.GetObject("APP_056_テーブル名のコピー", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_057_ビュー名のコピー {
            get {
                object obj = ResourceManager.GetObject("APP_057_ビュー名のコピー", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_058_インデックス名のコピー {
            get {
                object obj = ResourceManager.GetObject("APP_058_インデックス名のコピー", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_059_トリガー名のコピー {
            get {
                object obj = ResourceManager.GetObject("APP_059_トリガー名のコピー", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_060_列名のコピー {
            get {
                object obj = ResourceManager.GetObject("APP_060_列名のコピー", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_061_全てのタブを閉じる {
            get {
                object obj = ResourceManager.GetObject("APP_061_全てのタブを閉じる", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_062_他のタブを閉じる {
            get {
                object obj = ResourceManager.GetObject("APP_062_他のタブを閉じる", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_063_ビューデータを開く {
            get {
                object obj = ResourceManager.GetObject("APP_063_ビューデータを開く", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_064_コピー_ヘッダを含む {
            get {
                object obj = ResourceManager.GetObject("APP_064_コピー_ヘッダを含む", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_065_クエリ整形 {
            get {
                object obj = ResourceManager.GetObject("APP_065_クエリ整形", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_066_ヘルプ {
            get {
                object obj = ResourceManager.GetObject("APP_066_ヘルプ", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap APP_999_終了 {
            get {
                object obj = ResourceManager.GetObject("APP_999_終了", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap SPD_TITLE {
            get {
                object obj = ResourceManager.GetObject("SPD_TITLE", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
