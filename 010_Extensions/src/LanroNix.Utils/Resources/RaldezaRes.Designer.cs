namespace LanroNix.Utils.Resources {
    /// <summary>
    ///   Kaynakları yerelleştirmek için kullanılan, katı biçimde belirlenmiş bir kaynak sınıfı.
    /// </summary>
    // Bu sınıf ResGen veya Visual Studio gibi bir araçla StronglyTypedResourceBuilder
    // sınıfı tarafından ResX dosyasından otomatik olarak oluşturuldu.
    // Üye eklemek veya kaldırmak için bir .ResX dosyasını düzenleyip, /str seçeneğiyle
    // yeniden çalıştırın veya VS projenizi yeniden oluşturun.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class RaldezaRes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RaldezaRes() {
        }
        
        /// <summary>
        ///   Bu sınıf tarafından kullanılan önbelleğe alınmış ResourceManager örneğini döndürür.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LibRALDEZA.Resources.RaldezaRes", typeof(RaldezaRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Bu katı biçimde belirlenmiş kaynak sınıfını kullanarak tüm kaynak aramalarının geçerli Thread CurrentUICulture
        ///   özelliğini geçersiz kılar.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   {0} Hafta {1} Gün benzeri yerelleştirilmiş bir dize arar.
        /// </summary>
        internal static string HAFTAGUN {
            get {
                return ResourceManager.GetString("HAFTAGUN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0} Yıl {1} Ay {2} Gün benzeri yerelleştirilmiş bir dize arar.
        /// </summary>
        internal static string YILAYGUN {
            get {
                return ResourceManager.GetString("YILAYGUN", resourceCulture);
            }
        }
    }
}
