/*
 * Holds one shared ResourceManager through which the program looks up localized strings, chosen
 * from the language number in the settings. setResourceManager must run before any lookup through
 * resMgr, which stays null until then. Error and TempFile read it directly.
 */
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Globalization;

namespace PCLink7
{
	//Resourceマネージャークラス
	class ResourceMng
	{
        static ResourceMng _instance = null;
        /// <summary>
        /// Lazily created without locking; the setter can swap the shared instance.
        /// </summary>
        public static ResourceMng Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ResourceMng();
                }

                return _instance;
            }
            set
            {
                _instance = value;
            }
        }
        /// <summary>
        /// This public field is replaced on each setResourceManager call, so code holding an
        /// earlier reference keeps the old language.
        /// </summary>
        public ResourceManager resMgr;

        public void setResourceManager()
        {
             // Languages 1, 2 and 3 pick the jp, us and ch resource sets named after the executing
             // assembly, and any other value, such as 0, falls back to us. For an assembly named
             // X, language 1 gives the base name X.Resource.jp.
             switch (SettingData.Instance.Language)
            {
                // 日本語
                case 1:
                {
                    //アセンブリのロード
                    Assembly asm = Assembly.GetExecutingAssembly();

                    //リソース・マネージャを作成する
                    resMgr = new ResourceManager(asm.GetName().Name + ".Resource.jp", asm);
                    break;
                }
                // 英語
                case 2:
                {
                    //アセンブリのロード
                    Assembly asm = Assembly.GetExecutingAssembly();

                    //リソース・マネージャを作成する
                    resMgr = new ResourceManager(asm.GetName().Name + ".Resource.us", asm);
                      break;
                }
                // 中国語
                case 3:
                {
                    //アセンブリのロード
                    Assembly asm = Assembly.GetExecutingAssembly();

                    //リソース・マネージャを作成する
                    resMgr = new ResourceManager(asm.GetName().Name + ".Resource.ch", asm);
                    break;
                }
                // デフォルト
                default:
                {
                    //アセンブリのロード
                    Assembly asm = Assembly.GetExecutingAssembly();

                    //リソース・マネージャを作成する
                    resMgr = new ResourceManager(asm.GetName().Name + ".Resource.us", asm);
                    break;
                }
            }
        }

        //リソース言語設定は現行Culture設定に依存
        //Form生成時に毎回設定しなおす
		private void SettingLanguage(int language)
		{
			// Sets the current thread's UI culture for 1, 2 and 3. A value of 0, or any other
			// value, leaves the culture unchanged.
			switch(language){
				////日本語
                case 1:
					{
						Thread.CurrentThread.CurrentUICulture = new CultureInfo("ja-JP");//UI、アプリケーションで使う言語を定義する
						break;
					}
					//英語
				case 2:
					{
						Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");//UI、アプリケーションで使う言語を定義する
						break;
					}
					//中国語
				case 3:
					{
						Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-Hant");//UI、アプリケーションで使う言語を定義する
						break;
					}
					//デフォルト
				case 0:
					{
						break;
					}
			}
		}
	
	}

}
