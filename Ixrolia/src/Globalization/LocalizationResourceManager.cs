/*
 * Looks up display strings by key from two sources: a server-supplied list that Init installs, and
 * a built-in eight-language table held in the class. GetString searches only the server list, so
 * it echoes keys until Init runs with a non-empty list. GetLocaleString searches only the built-in
 * table and picks a column by culture code, taking the code Init stored or, when none is stored,
 * the one LanguageProvider reports. Both methods return the key itself on any miss, which is null
 * only when the caller passes null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Ixrolia.Helper;
using Ixrolia.Modules.Models;
using Xamarin.Forms;

namespace Ixrolia.Globalization
{
	/// <summary>
	/// Resources and CurrentCultureCode change only in Init, while LocaleResources is fixed once
	/// the instance is built.
	/// </summary>
	public class LocalizationResourceManager : ILocalizationResourceManager
	{
		/// <summary>
		/// Starts as an empty list, so GetString works before Init and simply returns keys. Init
		/// replaces the whole reference instead of merging, so keys from an earlier list disappear,
		/// and the caller's list object becomes this one.
		/// </summary>
		List<ResourceDto> Resources { get; set; } = new List<ResourceDto>();
		/// <summary>
		/// Stays null until Init accepts a resource list; while it is null, GetLocaleString asks
		/// LanguageProvider for the culture instead.
		/// </summary>
		private string CurrentCultureCode { get; set; }

		/// <summary>
		/// Holds built-in strings that depend on neither Init nor the server. Every entry fills all
		/// eight language columns, so a matched key with a supported culture never yields null.
		/// Keys are compared exactly, including case.
		/// </summary>
		IEnumerable<LocaleResourceDto> LocaleResources { get; } = new List<LocaleResourceDto>()
		{
			 new LocaleResourceDto{Key="AnErrorOccurredLocale",TrValue="Bir sorun oluştu",EnValue="An error occurred",BgValue="Възникна грешка",HuValue="Hiba történt",UzValue="Muammo bor",AzValue="Bir xəta yarandı",RuValue="Произошла проблема", UkValue="Виникла проблема"},
			 new LocaleResourceDto{Key="ProblemFetchingSites",TrValue="Sitelerinizi getirirken bir sorun ile karşılaştık.",EnValue="We encountered a problem when uploading your properties.",BgValue="Срещнахме проблем при качването на вашите имоти.",HuValue="Problémába ütköztünk az ingatlanjai feltöltése során.",UzValue="Biz sizning saytlaringizni olib kelishda muammoga duch keldik.",AzValue="Yaşayış komplekslərinizi gətirərkən bir problem ilə qarşılaşdıq.",RuValue="Мы столкнулись с проблемой при переносе ваших сайтов.",UkValue="Під час підготовки переліку жк сталася помилка."},
			 new LocaleResourceDto{Key="ProblemFetchingMenus",TrValue="Menülerinizi getirirken bir sorunla karşılaştık.",EnValue="We ran into a problem when fetching your menus.",BgValue="Срещнахме проблем при извличането на вашите менюта.",HuValue="Problémába ütköztünk a menük betöltésénél.",UzValue="Biz sizning menyularingizni olib kelish paytida muammoga duch keldik.",AzValue="Menyularınızı əldə edərkən problemlə üzləşdik.",RuValue="Мы столкнулись с проблемой при загрузке ваших меню.",UkValue="Ми зіткнулися з проблемою отримання вашого меню."},
			 new LocaleResourceDto{Key="ProblemFetchingResources",TrValue="Bilgilerinizi getirirken bir sorun ile karşılaştık.",EnValue="We encountered a problem while retrieving your information.",BgValue="Срещнахме проблем при извличането на вашата информация.",HuValue="Hiba történt az adatai lekérése közben.",UzValue="Ma'lumotlaringizni olib kelishda muammo yuz berdi.",AzValue="Məlumatlarınızı gətirərkən bir problem ilə qarşılaşdıq.",RuValue="Мы столкнулись с проблемой при загрузке ваших данных.",UkValue="Ми зіткнулися з проблемою під час отримання ваших даних."},
			 new LocaleResourceDto{Key="ProblemFetchingApartments",TrValue="Dairelerinizi getirirken bir sorun ile karşılaştık.",EnValue="We encountered a problem while retrieving your apartments.",BgValue="Срещнахме проблем при извличането на вашите апартаменти.",HuValue="Hiba történt a lakásai lekérése közben.",UzValue="Xonadonlaringizni olib kelishda muammo yuz berdi.",AzValue="Mənzillərinizi gətirərkən bir problem ilə qarşılaşdıq.",RuValue="Мы столкнулись с проблемой при загрузке ваших квартир.",UkValue="Ми зіткнулися з проблемою під час отримання ваших квартир."},
			 new LocaleResourceDto{Key="RetryLocale",TrValue="Tekrar Dene",EnValue="Try Again",BgValue="Опитай пак",HuValue="Próbálja újra",UzValue="Qayta Urinib Ko'ring",AzValue="Bir daha sınayın",RuValue="Повторите попытку",UkValue="Повторити спробу"},
			 new LocaleResourceDto{Key="ExceptionMessageLocale",TrValue="Devam edebilmeniz için cihazınızın tarih/saat ayarını düzeltmeniz gerekmektedir.",EnValue="Please update the date&time settings of your device to continue.",BgValue="Моля, актуализирайте настройките за дата и час на вашето устройство, за да продължите.",HuValue="Kérjük, frissítse a dátum és idő beállításait a készülékén a folytatáshoz.",UzValue="Davom etishingiz uchun qurilmangizning sana / vaqtini belgilashingiz kerak.",AzValue="Davam edə bilməniz üçün cihazınızın ayarlar bölməsindən tarix və saatı düzəltməyiniz lazımdır.",RuValue="Прежде чем продолжить, необходимо настроить дату / время Вашего устройства.",UkValue="Перш ніж продовжувати, на пристрої потрібно налаштувати дату/час."},
			 new LocaleResourceDto{Key="NoInternetLocale",TrValue="İnternet Bağlantısı Bulunamadı!",EnValue="No Internet Connection!",BgValue="Няма интернет връзка!",HuValue="Nincs internet kapcsolat!",UzValue="Internetga ulanish yo'q!",AzValue="İnternet bağlantısı yoxdur!",RuValue="Нет подключения к Интернету!",UkValue="Немає підключення до Інтернету!"},
			 new LocaleResourceDto{Key="OfflineQrPassRetryLocale",TrValue="Tekrar Dene",EnValue="Retry",BgValue="Опитайте отново",HuValue="Próbálja újra",UzValue="Qayta urinish",AzValue="Yenidən cəhd edin",RuValue="Повторить попытку",UkValue="Повторіть спробу"},
			 new LocaleResourceDto{Key="GeneratePassCodeLocale",TrValue="Uygulamada işlem yapmak için bağlantınızı kontrol edin ya da QR ile geçiş kodu oluşturun.",EnValue="Check your connection or generate a passcode with QR to perform transactions in the app.",BgValue="Проверете връзката си или генерирайте парола с QR, за да извършвате транзакции в приложението.",HuValue="Ellenőrizze a kapcsolatot, vagy generáljon jelszót QR-kóddal, hogy tranzakciókat hajtson végre az alkalmazásban.",UzValue="Ilovada tranzaksiyalarni amalga oshirish uchun ulanishingizni tekshiring yoki QR yordamida parol yarating.",AzValue="Tətbiqdə əməliyyatları yerinə yetirmək üçün əlaqənizi yoxlayın və ya QR ilə parol yaradın.",RuValue="Проверьте подключение или сгенерируйте пароль с помощью QR-кода для выполнения транзакций в приложении.",UkValue="Перевірте підключення або згенеруйте код доступу за допомогою QR, щоб виконувати транзакції в програмі."},
			 new LocaleResourceDto{Key="CreateQrCodeLocale",TrValue="QR Kod Oluştur",EnValue="Create QR Code",BgValue="Създайте QR код",HuValue="Hozzon létre QR-kódot",UzValue="QR kodini yarating",AzValue="QR kodu yaradın",RuValue="Создать QR-код",UkValue="Створіть QR-код"},
			 new LocaleResourceDto{Key="ChangePropertyLocale",TrValue="Site Değiştir",EnValue="Change Property",BgValue="Промяна на обекта",HuValue="Ingatlan módosítása",UzValue="Mulkni o‘zgartirish",AzValue="Əmlakı dəyişdirin",RuValue="Сменить объект",UkValue="Змінити об'єкт"},
			 new LocaleResourceDto{Key="LoginWithQrLocale",TrValue="QR ile Giriş",EnValue="Login with QR",BgValue="Вход с QR код",HuValue="Bejelentkezés QR-kóddal",UzValue="QR orqali kirish",AzValue="QR ilə daxil olun",RuValue="Вход по QR-коду",UkValue="Вхід за допомогою QR-коду"},
			 new LocaleResourceDto{Key="ContactlessAccessQrLocale",TrValue="QR kodunu turnikeye okutarak temassız geçiş yapabilirsiniz.",EnValue="You can make contactless passage by scanning the QR code on the turnstile.",BgValue="Можете да преминете безконтактно чрез сканиране на QR кода.",HuValue="A QR-kód beolvasásával érintésmentesen léphet be.",UzValue="QR kodini skaner qilib kontaktsiz kirishingiz mumkin.",AzValue="QR kodunu oxudaraq təmassız keçid edə bilərsiniz.",RuValue="Вы можете пройти бесконтактно, отсканировав QR-код.",UkValue="Ви можете пройти безконтактно, відсканувавши QR-код."},
			 new LocaleResourceDto{Key="SecondsLocale",TrValue="{0} sn",EnValue="{0} sec",BgValue="{0} сек",HuValue="{0} mp",UzValue="{0} soniya",AzValue="{0} san",RuValue="{0} сек",UkValue="{0} сек"},
			 new LocaleResourceDto{Key="ThenQrCodeWillBeRenewedLocale",TrValue="sonra QR kod yenilenecektir.",EnValue="then the QR code will be renewed.",BgValue="след това QR кодът ще бъде обновен.",HuValue="ezután a QR-kód megújul.",UzValue="undan so‘ng QR kodi yangilanadi.",AzValue="sonra QR kod yenilənəcək.",RuValue="затем QR-код будет обновлён.",UkValue="потім QR-код буде оновлено."},
			 new LocaleResourceDto{Key="CustomQrCodeLocale",TrValue="Ekranda yer alan QR kodu her bir geçiş işlemi için özel olarak üretilmektedir.",EnValue="The QR code on the screen is specially generated for each access attempt.",BgValue="QR кодът на екрана се генерира специално за всяко преминаване.",HuValue="A képernyőn megjelenő QR-kód minden belépéshez egyedileg generálódik.",UzValue="Ekrandagi QR kodi har bir kirish uchun maxsus yaratiladi.",AzValue="Ekranda göstərilən QR kod hər keçid üçün xüsusi olaraq yaradılır.",RuValue="QR-код на экране создаётся специально для каждого входа.",UkValue="QR-код на екрані створюється окремо для кожного входу."},
			 new LocaleResourceDto{Key="WelcomeLocale",TrValue="Hoş Geldiniz",EnValue="Welcome",BgValue="Добре дошли",HuValue="Üdvözöljük",UzValue="Xush kelibsiz",AzValue="Xoş gəlmisiniz",RuValue="Добро пожаловать",UkValue="Ласкаво просимо"},
			 new LocaleResourceDto{Key="UnderMaintenanceLocale",TrValue="Bakımdayız",EnValue="Under Maintenance",BgValue="Ние сме в поддръжка",HuValue="Karbantartásban vagyunk",UzValue="Biz Parvarishlashdamiz",AzValue="Baxımdayıq",RuValue="Мы на техническом обслуживании",UkValue="Ми на техобслуговуванні"},
			 new LocaleResourceDto{Key="VelledorInfrastructureUpdatedLocale",TrValue="Size daha iyi hizmet verebilmek için Velledor’un altyapısı güncelleniyor.",EnValue="In order to give you a better experience, Velledor is being updated.",BgValue="За да ви предоставим по-добро изживяване, Velledor се актуализира.",HuValue="A jobb élmény érdekében az Velledor frissítés alatt áll.",UzValue="Sizga yaxshiroq tajriba berish uchun Velledor yangilanmoqda.",AzValue="Sizə daha yaxşı təcrübə bəxş etmək üçün Velledor yenilənir.",RuValue="Чтобы дать вам лучший опыт, Velledor обновляется.",UkValue="Щоб надати вам кращий досвід, Velledor оновлюється."}
		};

		/// <summary>
		/// Installs the server list and the culture code together or not at all, which keeps the
		/// two lookups reading the same culture as the list they were given.
		/// </summary>
		public void Init(AppResourcesDto appResources, string cultureCode)
		{
			// A null argument, a null list or an empty list leaves both the previous list and the
			// previous culture in place. On a fresh instance, Init with zero resources and "ru-RU"
			// keeps CurrentCultureCode null, so GetLocaleString still follows LanguageProvider.
			if (appResources != null && appResources.Resources != null && appResources.Resources.Any())
			{
				// The culture code is stored as given, even when it is null or unsupported. A null
				// value sends GetLocaleString back to LanguageProvider, and an unsupported code
				// such as "de-DE" makes it return keys.
				CurrentCultureCode = cultureCode;
				Resources = appResources.Resources;
			}
		}

		/// <summary>
		/// Returns only what Init stored, which is null before a successful Init; unlike
		/// GetLocaleString, it does not fall back to LanguageProvider.
		/// </summary>
		public string GetCurrentCultureCode()
		{
			return CurrentCultureCode;
		}

		/// <summary>
		/// With CallerMemberName, a call with no argument from a property named RetryLocale passes
		/// "RetryLocale" as the key, so wrapper properties can be named after their keys. If the
		/// list holds duplicate keys, the first match wins.
		/// </summary>
		public string GetString([CallerMemberName] string key = "")
		{
			// Server keys carry a fixed prefix, so caller "RetryLocale" looks up
			// "Velledor.Ixrolia.RetryLocale". This is a linear scan on every call.
			var value = Resources.FirstOrDefault(x => x.Key == $"Velledor.Ixrolia.{key}")?.Value;
			// A null or empty server value counts as missing, so the caller gets the bare key
			// instead of a blank label; no match for "RetryLocale" returns "RetryLocale".
			return string.IsNullOrEmpty(value) ? key : value;
		}

		/// <summary>
		/// Uses the same CallerMemberName pattern as GetString but searches only the built-in
		/// LocaleResources table, never the server list, so it gives translated text even before
		/// Init has run.
		/// </summary>
		public string GetLocaleString([CallerMemberName] string key = "")
		{
			// A null key is matched as "", which no entry has, so the method then returns the null
			// key.
			var resource = LocaleResources.FirstOrDefault(x => x.Key == (key ?? ""));
			// The stored culture wins whenever Init has set one; LanguageProvider is called only
			// while the stored culture is null, and then on every call.
			var culture = CurrentCultureCode ?? LanguageProvider.GetCurrentCultureCode();
			// An unknown key returns the key before the culture is checked. Culture codes must
			// match exactly: "en-US" gives EnValue, but "en-GB" or "en" fall to the default arm
			// and return the key. Azerbaijani and Uzbek match only as "az-Latn" and "uz-Latn",
			// with no region.
			return resource == null ? key : culture switch
			{
				"tr-TR" => resource.TrValue,
				"en-US" => resource.EnValue,
				"az-Latn" => resource.AzValue,
				"ru-RU" => resource.RuValue,
				"uk-UA" => resource.UkValue,
				"uz-Latn" => resource.UzValue,
				"bg-BG" => resource.BgValue,
				"hu-HU" => resource.HuValue,
				_ => key
			};
		}
	}
}
