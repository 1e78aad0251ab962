/*
 * Maps a text key and a language index to a display string, using one index order shared by the
 * arrays: 0 English, 1 Russian, 2 German, 3 Turkish, 4 Spanish, 5 Ukrainian, 6 Italian, 7 Polish.
 * GetWord takes the index from its caller. The death messages and task labels instead read it from
 * the "language" PlayerPrefs entry that LanguageSystem.SetLanguage writes. GetLanguageId turns a
 * language name into that index. Each lookup builds its string array anew on every call and ends
 * in an error string when nothing matches.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every member is static, so callers use it without an instance; the const fields below are
/// compiled into the calling code as literal values.
/// </summary>
public class Languages{

    static Dictionary<string,int> np;
    /// <summary>
    /// Equals the number of death messages GetMessageZone answers, keys 0 through 7, so any key
    /// from 0 up to but not including this value matches a branch.
    /// </summary>
    public const int mZone = 8;
    /// <summary>
    /// Equals the number of keys GetMessageWall answers, 0 through 3.
    /// </summary>
    public const int mWall = 4;
    /// <summary>
    /// Equals the number of keys GetMessageGaveUp answers, 0 through 4.
    /// </summary>
    public const int mGaveUp = 5;
    /// <summary>
    /// Returns the entry at position id of the array for key, comparing keys by exact,
    /// case-sensitive string equality. There is no range check: each array here has eight entries,
    /// so an id below 0 or above 7 throws IndexOutOfRangeException, while an unknown key returns
    /// the fallback at the end. Example: GetWord("_buy", 2) fails the first two comparisons,
    /// matches the third and returns "Kaufen".
    /// </summary>
    public static string GetWord(string key,int id) {
        // The 35 keys are all distinct, so their order only decides how many comparisons run:
        // "_pause" returns after one, "_uniqueColorText" after 35.
        if (key == "_pause")
        {
            return new string[] { "Pause", "Пауза", "Pause", "Durdur", "Spanish", "Пауза","Pausa","Pauza" }[id];
        }
        else if(key == "_watchAdToContinue")
        {
            return new string[] { "Watch ads to continue", "Смотреть рекламу чтобы продолжить", "Anzeige ansehen zum fortsetzen", "Devam etmek için reklamları izle", "Spanish", "Дивитися рекламу щоб продовжити", "Guarda le pubblicità per continuare", "Obejrzyj reklamę aby kontynuować" }[id];
        }

        else if (key == "_buy")
        {
            return new string[] { "Buy", "Купить", "Kaufen", "Satin al", "Spanish", "Купити","Compra","Kup" }[id];
        }
        else if (key == "_free")
        {
            return new string[] { "Free", "Бесплатно", "Frei", "Ücretsiz", "Spanish", "Безкоштовно","Gratis","Za darmo" }[id];
        }
        else if (key == "_donat")
        {
            return new string[] { "Donat", "Донат", "Donat", "Para", "Donat", "Донат","Dona","Donat" }[id];
        }
        else if (key == "_about")
        {
            return new string[] { "About", "О нас", "Über uns", "Hakkımızda", "About", "Про нас","Chi siamo","O nas" }[id];
        }
        else if (key == "_likeIt")
        {
            // The English and German entries carry leading and trailing spaces, and nothing here
            // trims them, so callers receive the padded text.
            return new string[] { "  Like it!  ", "Поставить лайк!", "   Like es!   ", "Beğenmek", "Spanish", "Поставити лайк!","Mi piace!","Lubię to!" }[id];
        }
        else if (key == "_tasks")
        {
            return new string[] { "Tasks", "Задания", "Aufgaben", "Görevler", "Spanish", "Завдання","Missioni","Zadania" }[id];
        }

        else if (key == "_takeBonus")
        {
            return new string[] { "Get a reward!", "Получить награду!", "Erhalte einen Aussatz!", "Ödülleri al!", "Get an award!", "Отримати нагороду!","Ricevi un premio!","Zdobądź nagrodę!" }[id];
        }

        else if (key == "_yourReward")
        {
            return new string[] { "Your reward:", "Твоя награда:", "Deine Belohnung:", "Senin kazandıkların:", "Get an award:", "Твоя нагорода:","Il tuo premio:","Twoja nagroda:" }[id];
        }
        else if (key == "_watchAd")
        {
            // Like _likeIt, the English entry here is padded with spaces on both sides.
            return new string[] { "  Watch ads  ", "Смотреть рекламу", "Anzeige ansehen", "Reklamı izle", "Spanish", "Дивитися рекламу","Guarda pubblicità","Obejrzyj reklamę" }[id];
        }

        else if (key == "_donatX2")
        {
            return new string[] { "Get 2 times more!", "Получить в 2 раза больше!", "Holen Sie sich 2 mal mehr!", "2 kat daha fazla kazan!", "Spanish", "Отримати в 2 рази більше!","Raddoppia!","Zdobądź dwa razy więcej!" }[id];
        }
        else if (key == "_donatCrystals")
        {
            return new string[] { "Set of crystals","Набор кристаллов", "Set von Kristallen", "Kristal seti", "Spanish", "Набір кристалів","Set di cristalli","Umiejscowienie kryształów" }[id];
        }

        else if (key == "_tutorial")
        {
            return new string[] { "Tutorial", "Обучение", "Anleitung", "Öğretici", "Spanish", "Навчання","Tutorial","Samouczek" }[id];
        }

        else if (key == "_welcome")
        {
            return new string[] { "Welcome to the game!", "Добро пожаловать в игру!", "Herzlich willkommen im Spiel!", "Oyuna hoşgeldin!", "Spanish", "Ласкаво просимо в гру!","Benvenuto nel gioco!","Witaj w grze!" }[id];
        }

        else if (key == "_crystals")
        {
            return new string[] { "Crystals", "Кристаллы", "Kristalle", "Kristal", "Spanish", "Кристали","Cristalli","Kryształy" }[id];
        }

        else if (key == "_zone")
        {
            return new string[] { "Zone", "Зона", "Zone", "Zone", "Spanish", "Зона","Zona","Strefa" }[id];
        }

        else if (key == "_zoneText")
        {
            // The long texts are single strings; the line breaks inside the array literal only
            // separate elements and put no newline into the returned text.
            return new string[] { "This ball is constantly increasing in size and will kill you if you find yourself inside it! You need to constantly run from the center", 
                "Этот шар постоянно увелчивается в размерах и убьёт тебя, если ты окажешься внутри него! Тебе нужно постоянно бежать от центра", 
                "Dieser Ball nimmt ständig zu und wird dich töten, wenn du dich darin befindest! Sie müssen ständig von der Mitte laufen", 
                "Bu top sürekli olarak artıyor ve içinde kendini bulursan seni öldürür. Sürekli merkezden kaçman gerekiyor",
                "Spanish", "Ця куля постійно збільшується в розмірах і вб'є тебе, якщо ти опинишся всередині нього! Тобі потрібно постійно тікати від центру","La sfera aumenta continuamente in grandezza e ti ucciderà se trovi te stesso lì dentro! Devi continuamente scappare dal centro","Ta kula stale wzrasta i zabije Cię jeśli znajdziesz się wewnątrz! Musisz uciekać od środka" }[id];
        }

        else if (key == "_tabGo")
        {
            return new string[] { "Press GO for start!", "Жми на GO чтобы начать!", "Klick auf GO, um zu anfangen!", "Başlamak için Go’ya tıkla", "Spanish", "Тисни на GO, щоб почати!","Premi GO per iniziare!","Wciśnij GO aby zacząć!" }[id];
        }

        else if (key == "_skipTutorial?")
        {
            return new string[] { "Do you want to skip training?", "Вы хотите пропустить обучение?", "Wollen Sie das Training überspringen?", "Öğrenmeyi atlamak ister misin?", "Spanish", "Ви хочете пропустити навчання?","Vuoi saltare l'allenamento?","Chcesz pominąć samouczek?" }[id];
        }

        else if (key == "_skipTutorial")
        {
            return new string[] { "Skip the tutorial", "Пропустить обучение", "Überspringen das Training", "Öğrenmeyi atla", "Spanish", "Пропустити навчання","Salta l'allenamento","Pomiń samouczek" }[id];
        }

        else if (key == "_guide0")
        {
            return new string[] { "This tutorial will be with you in the first stages of the game", 
                "Данное обучение будет сопровождать тебя на первых этапах игры", 
                "Dieses Tutorial wird Sie in den frühen Stadien des Spiels begleiten", 
                "Turkish",
                "Spanish", "Дане навчання буде супроводжувати тебе на перших етапах гри","Questo tutorial sarà con te nelle prime parti del gioco" ,"Ten tutorial będzie z Tobą w pierwszych fazach gry"}[id];
        }

        else if (key == "_busts")
        {
            return new string[] { "Boosts","Бусты", "Boosts", "Güçlendirmek", "Spanish", "Бусто","Potenziamenti","Ulepszenie" }[id];
        }

        else if (key == "_bustName0")
        {
            return new string[] { "Speed-up", "Ускорение","Beschleunigung", "Hızlan", "Spanish", "Прискорення ","Accelerazione","Przyspieszenie" }[id];
        }

        else if (key == "_bustName1")
        {
            return new string[] { "Zone slowdown", "Замедление зоны","Verlangsamung der Zone", "Yavaşlama", "Spanish", "Уповільнення зони","Rallentamento","Zwolnienie" }[id];
        }

        else if (key == "_bustName2")
        {
            return new string[] { "Hammer", "Кувалда","Hammer", "Çekiç", "Spanish", "Кувалда","Martello","Młotek" }[id];
        }

        else if (key == "_bustName3")
        {
            // Entries are returned exactly as stored, including the trailing space in the Turkish
            // name here and in the Ukrainian _bustName0 entry.
            return new string[] { "Lightbulb", "Лампочка","Glühlampe", "lşık ", "Spanish", "Лампочка","Lampadina","żarówka" }[id];
        }
        else if (key == "_crystalText")
        {
            return new string[] { "First of all, you need to collect crystals. You can then spend them on new colors!", 
                "Прежде всего тебе нужно собирать кристаллы. Ты сможешь тратить потом их на новые цвета!", 
                "Zunächst müssen Sie Kristalle sammeln. Sie können sie dann für neue Farben ausgeben!", 
                "Her şeyden önce kristal toplaman gerekiyor. Sonra onları yeni renklerde harcayabilirsin!","Spanish", 
                "Перш за все тобі потрібно збирати кристали. Ти зможеш витрачати потім їх на нові кольори!",
                "Prima di tutto, devi raccogliere i cristalli. Poi puoi spenderli per nuovi colori!",
                "Przede wszystkim musisz zbierać kryształy. Potem możesz je wydać na nowe kolory!"}[id];
        }

        else if (key == "_bustsText")
        {
            // The four boost types this text counts match the four _bustName keys, 0 through 3,
            // and the four description keys, _bust1Text through _bust4Text.
            return new string[] { "There are 4 types of boost. Each boost is individual. You can find during the game or buy in the game store", 
                "Существуют 4 вида буста. Каждый буст индивидуальный. Найти можно во время игры или купить в игровом магазине", 
                "Es gibt 4 Arten von Boost. Jeder Schub ist individuell. Sie können während des Spiels suchen oder im Game Store kaufen", 
                "Burada 4 çeşit yükseltgenme var. Her destek bireyseldir. Oyun esnasında bulabilir veya oyun mağazasından satın alabilirsin","Spanish", 
                "Існують 4 види буста. Кожен буст індивідуальний. Знайти можна під час гри або купити в ігровому магазині", "Ci sono quattro tipi di potenziamenti. Ogni potenziamento è individuale. Puoi trovarli durante il gioco o comprarli nel game store","Są 4 typy ulepszenia. Każdy z nich jest indywidualny. Możesz je znaleźć w czasie gry bądź kupić je" }[id];
        }

        else if (key == "_bust1Text")
        {
            return new string[] { "Accelerates temporarily character", 
                "Ускоряет временно персонажа", 
                "Beschleunigt vorübergehend den Charakter", 
                "Geçiçi karakter hızlandırır",
                "Spanish", 
                "Прискорює тимчасово персонажа","Accelera temporaneamente il personaggio","Przyspiesza tymczasowo postać" }[id];
           
        }

        else if (key == "_bust2Text")
        {
            return new string[] { "Slows temporarily a zone","Замедляет временно зону", 
                "Verlangsamt vorübergehend die Zone", 
                "Geçiçi olarak bir bölgeyi yavaşlatır",
                "Spanish",
                "Уповільнює тимчасово зону","Rallenta temporaneamente una zona","Tymczasowo spowalnia strefę" }[id];
        }
        else if (key == "_bust3Text")
        {
            return new string[] { "Lets break walls","Позволяет ломать стены", "Lässt Mauern brechen", "Haydi duvarları kıralım","Spanish","Дозволяє ламати стіни ","Rompiamo le pareti" ,"Rozbij ściany"}[id];
        }
        else if (key == "_bust4Text")
        {
            return new string[] { "Increases your radius of glow","Увеличивает ваш радиус свечения", "Erhöht den Glanzradius", "Işıltı yarıçapını arttırır","Spanish","Збільшує ваш радіус світіння","Aumenta il tuo raggio di luminosità","Zwiększ swój promień błysku" }[id];
        }
        else if (key == "_uniqueColor")
        {
            return new string[] { "Unique color!","Уникальный цвет!", "Einzigartige Farbe!", "Benzersiz renkler!","Spanish!",
                "Унікальний колір!","Colori unici!","Unikalny kolor!"}[id];
        }
        else if (key == "_uniqueColorText")
        {
            return new string[] { "You found a unique color! They are very rare, try to find the rest!", 
                "Ты нашёл уникальный цвет! Они встречаются очень редко, попробуй найти остальные!", 
                "Sie haben eine einzigartige Farbe gefunden! Sie sind sehr selten, versuchen Sie den Rest zu finden!", 
                "Benzersiz bir renk buldun! Bunlar çok nadirdir,gerisini bulmaya çalış!",
                "Spanish", 
                "Ти знайшов унікальний колір! Вони зустрічаються дуже рідко, спробуй знайти інші!","Hai trovato un colore unico! Sono molto rari, prova a trovare gli altri!","Znalazłeś unikalny kolor! Są bardzo rzadkie, spróbuj znaleźć resztę!" }[id];
        }

        // Reached for any key not listed above. It ends in an exclamation mark, unlike the "ERROR"
        // the other lookups return, so a caller checking for one string will not catch the other.
        return "ERROR!";
    }

    /// <summary>
    /// Picks a death message for being caught by the zone, using the saved language rather than a
    /// parameter. Keys 0 to 7 each have a branch, matching mZone, and any other key returns
    /// "ERROR". The language index is not checked, so a saved value outside 0 to 7 throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static string GetMessageZone(int key)
    {
        // PlayerPrefs.GetInt returns 0 when the entry has never been written, so before any
        // SetLanguage call this lookup uses the first position of each array.
        int lang = PlayerPrefs.GetInt("language");
        if (key == 0)
        {
            return new string[] { "Was swallowed by the zone", "Был проглочен зоной", "Wurde von der Zone verschluckt", "Bölge tarafından yutuldu", "Fue tragado por la esfera", "Був проковнутий зоною","é stato inghiottito dalla zona","Połknięty przez strefę" }[lang];
        }
        else if (key == 1)
        {
            return new string[] { "Not this time", "Не в этот раз", "Dieses Mal nicht", "Bu zaman değil", "No esta vez", "Не цього разу","Non questa volta","Nie tym razem" }[lang];
        }
        else if (key == 2)
        {
            return new string[] { "Don't run far!", "Далеко не убежишь!", "Nicht weit rennen!", "Fazla koşma!", "No puedes escapar lejos", "Далеко не втечеш!","Non correre lontano","Nie biegnij daleko!" }[lang];
        }
        else if (key == 3)
        {
            return new string[] { "You can't hide from the zone!", "От зоны не скроешься!", "Sie können sich nicht vor der Zone verstecken!", "Alandan saklanamazsın!", "No puedes esconderte de la zona", "Від зони не сховаєшся!","Non puoi nasconderti dalla zona!","Nie możesz się schować przed strefą" }[lang];
        }
        else if (key == 4)
        {
            return new string[] { "Be faster next time!", "Будь быстрее в следующий раз!", "Sei das nächste Mal schneller!", "Başka zaman daha hızlı ol!", "Ser más rápido la próxima vez", "Будь швидше наступного разу!","Sii più veloce la prossima volta!","Bądź szybszy następnym razem!" }[lang];
        }
        else if (key == 5)
        {
            // Key 5 returns the same text as key 2 at most positions; the two differ only by a
            // trailing exclamation mark in the Spanish and Italian entries.
            return new string[] { "Don't run far!", "Далеко не убежишь!", "Nicht weit rennen!", "Fazla koşma!", "No puedes escapar lejos!", "Далеко не втечеш!","Non correre lontano!","Nie biegnij daleko!" }[lang];
        }
        else if (key == 6)
        {
            return new string[] { "The finish was already there!", "Финиш был уже рядом!", "Das Ziel war schon da!", "Bitiş az önce buradaydı!", "Spanish", "Фініш був уже поруч!","Il traguardo era già lì!","Koniec już tam był!" }[lang];
        }
        else if (key == 7)
        {
            return new string[] { "You are like a turtle!", "Что-то ты как черепаха:(", "Du bist wie eine Schildkröte!", "Kaplumbağa gibisin!", "Spanish", "Щось ти як черепаха(","Sei come una tartaruga!","Jesteś jak żółw!"}[lang];
        }
        // Returned for keys outside 0 to 7.
        return "ERROR";
    }

    /// <summary>
    /// Follows the same pattern as GetMessageZone for giving up. It has five branches, keys 0 to 4,
    /// matching mGaveUp, and reads the saved language. Other keys return "ERROR", and an
    /// out-of-range language index throws.
    /// </summary>
    public static string GetMessageGaveUp(int key)
    {
        int lang = PlayerPrefs.GetInt("language");
        if (key == 0)
        {
            return new string[] { "Surrendered!", "Сдался!", "Ergibt sich!", "Teslim!", "No te rindas!", "Здався!","Arreso","Poległeś"}[lang];
        }
        else if (key == 1)
        {
            return new string[] { "No time to relax!","Не время пасовать!", "Keine Zeit zum Entspannen!", "Dinlenmek için vakit yok!", "No hay tiempo para irse", "Не час пасувати!","Non è il momento di rilassarsi!","To nie czas na relaks!"}[lang];
        }
        else if (key == 2)
        {
            return new string[] { "Only those who have risked are able to overcome the sphere!", "Лишь рискнувшие способны одолеть сферу!", "Nur wer riskiert hat, kann die Sphäre überwinden!",
                "Sadece risk altındakiler kürenin üstesinden gelebiliyor",
                "Sólo los que se aventuraron son capaces de superar la esfera", "Лише ті, хто ризикнули, здатні здолати сферу!","Solo quelli che hanno rischiato sono capaci di sconfiggere la sfera!","Tylko Ci, którzy zaryzykowali są w stanie przezwyciężyć sferę!" }[lang];
        }
        else if (key == 3)
        {
            return new string[] { "Who doesn't risk,doesn't drink champagne!", "Кто не рискует, тот не пьёт шампанское!", "Wer nicht riskiert, trinkt keinen Champagner!", "Kim risk almazsa şampanya içemez!", "Los quien no arriesga, no bebe champán", "Хто не ризикує, той не п'є шампанське!","Chi non rischia non beve lo champagne!","Kto nie ryzykuje, ten nie pije szampana!" }[lang];
        }
        else if (key == 4)
        {
            return new string[] { "Hands down is not an option!", "Опускать руки – не выход!", "Zweifellos ist keine Option!", "Eller aşağı bir seçenek değil!","Rendirse no es una solución", "Опускати руки - не вихід!","Giù le mani non è un opzione!","Poddanie się to nie opcja!" }[lang];
        }
        return "ERROR";
    }
    /// <summary>
    /// The wall-collision counterpart has four branches, keys 0 to 3, matching mWall; anything else
    /// returns "ERROR".
    /// </summary>
    public static string GetMessageWall(int key)
    {
        // Like the other message lookups, the language is read from PlayerPrefs on every call, so
        // a change saved by SetLanguage shows up in the next message without any refresh.
        int lang = PlayerPrefs.GetInt("language");
        if (key == 0)
        {
            return new string[] { "Crushed into a loaf", "Раздавлен в лепешку", "In ein Laib zerquetscht", "Bir somun içine ezilmiş", "Aplastado en una tortilla", "Роздавлений у коржик","Schiantato contro la pagnotta","Polerowane w bochenek"}[lang];
        }
        else if (key == 1)
        {
            return new string[] { "Thought to run past","Думал что пробежит", "Dachte vorbei zu laufen", "Geçmişe koşmayı düşün", "Pensé que podrías correr", "Думав, що пробіжить","Pensato di sorpassare","Myślałem, że uciekniemy" }[lang];
        }
        else if (key == 2)
        {
            return new string[] { "Kissed the concrete", "Поцеловал бетон", "Den Beton geküsst", "Betonu öptüm", "Besó el concreto", "Поцілував бетон","Baciato il concreto","Pocałował beton"}[lang];
        }
        else if (key == 3)
        {
            return new string[] { "Didn't pass the collision", "Не миновал столкновения", "Die Kollision nicht bestanden", "Çarpışmayı geçmedi", "No ha salido de una colisión", "Не минув зіткнення","Non ha passato la collisione","Nie zdałem kolizji"}[lang];
        }
        return "ERROR";
    }

    /// <summary>
    /// Converts a language name into the index order the arrays use. The names match members of
    /// Unity's SystemLanguage enum, and the switch compares them exactly, so "russian" in lower
    /// case falls to the default. Several names share an index: "Spanish", "Indonesian" and any
    /// unlisted name give 0, "Belarusian" gives 1, the Russian position, and no name yields 4.
    /// </summary>
    public static int GetLanguageId(string language)
    {
        switch (language)
        {
            case "Russian":
                return 1;
            case "German":
                return 2;
            case "Turkish":
                return 3;
            // The name Spanish selects position 0, so callers of this method get the entries at 0
            // rather than those at 4.
            case "Spanish":
                return 0;
            case "Ukrainian":
                return 5;
            case "Italian":
                return 6;
            case "Indonesian":
                return 0;
            case "Polish":
                return 7;
            case "Belarusian":
                return 1;
            default:
                return 0;
        }
    }
    /// <summary>
    /// Returns the label for a task type in the saved language. Unlike GetWord, each branch checks
    /// the index against its own array's length and falls back to entry 0 when the index is too
    /// large, so a short array yields its first entry instead of throwing. A negative saved index
    /// passes that check and still throws. There are fifteen branches, tested in the order written.
    /// </summary>
    public static string GetTaskText(TaskType._type type)
    {
        int lang = PlayerPrefs.GetInt("language");
        if (type == TaskType._type.buyBust)
        {
            string[] strs= { "Bought busts:", "Куплено бустов:", "Gekaufte Boosts:", "Yükseltme satın al:", "Spanish","Придбано Бусто:","Potenziamenti comprati:","Kupiono ulepszenie:" };
            // With language 7 and an eight-entry array, 7 < 8 holds and entry 7 is returned. With
            // language 8 the check fails and entry 0 is returned.
            if (lang < strs.Length)
            {
                return strs[lang];

            }
            else
            {
                return strs[0];
            }
        }
        else if (type == TaskType._type.buyColor)
        {
            string[] strs= { "Bought colors:", "Куплено цветов:", "Farben gekauft:", "Satın alınan renkler:", "Spanish", "Придбано квітів:","Colori comprati:","Kupiono kolory:" };
            if (lang < strs.Length)
            {
                return strs[lang];

            }
            else
            {
                return strs[0];
            }
        }
        else if (type == TaskType._type.crystals)
        {
            string[] strs= { "Collected crystrals:", "Собрано кристаллов:", "Gesammelte Kristalle:", "Toplanan kristaller:", "Spanish","Зібрано кристалів:","Cristalli raccolti:","Zebrano kryształ:" };
            if (lang < strs.Length)
            {
                return strs[lang];

            }
            else
            {
                return strs[0];

            }
        }
        else if (type == TaskType._type.destroyWall)
        {
            // Each branch declares its array as a local initializer, so a new array is allocated
            // every time that branch runs.
            string[] strs= { "Destroyed walls:", "Разрушено стен:", "Zerstörte Wände:", "Duvarlardan ölümler:", "Spanish","Зруйновано стін:","Pareti distrutte:","Zniszczono ścianę:" };
            if (lang < strs.Length)
            {
                return strs[lang];

            }
            else
            {
                return strs[0];

            }
        }
        else if (type == TaskType._type.dieWall)
        {
            string[] strs= { "Deaths from the walls:", "Смертей от стен:", "Todesfälle von den Wänden:", "Duvarlardan ölümler:", "Spanish", "Смертей від стін:","Morti per le pareti:","śmierć od ścian:" };
            if (lang < strs.Length)
            {
                return strs[lang];

            }
            else
            {
                return strs[0];

            }
        }
        else if (type == TaskType._type.dieZone)
        {
            string[] strs= { "Deaths from zone:", "Смертей от зоны:", "Todesfälle nach Zone:", "Alandan ölümler:", "Spanish", "Смертей від зони:","Morti per zona:","śmierć od strefy:" };

            if (lang < strs.Length)
            {
                return strs[lang];

            }
            else
            {
                return strs[0];

            }
        }
        else if (type == TaskType._type.distance)
        {
            string[] strs= { "Distance covered:", "Пройденная дистанция:", "Zurückgelegte Entfernung:", "Kat edilen mesafe:", "Spanish","Пройдено дистанція:","Distanza coperta:","Pokonano odległość" };
            if (lang < strs.Length)
            {
                return strs[lang];

            }
            else
            {
                return strs[0];

            }
        }
        else if (type == TaskType._type.dontDie)
        {
            // This array has only six entries, so languages 6 and 7 fail the length check and
            // receive entry 0.
            string[] strs= { "000", "000", "drtegeg", "TURKISH:", "TURKISH:", "TURKISH:" };
            if (lang < strs.Length)
            {
                return strs[lang];

            }
            else
            {
                return strs[0];

            }
        }
        else if (type == TaskType._type.findAnyBust)
        {
            // The remaining branches repeat the same check. Each of their arrays has eight
            // entries, so all eight language indices read their own position.
            string[] strs= { "Founded boosts:", "Найдено бустов:", "Gefundene Erhöhungen:", "Bulunan artışlar:", "Spanish", "Знайдено Бусто:","Potenziamenti trovati:","Znaleziono ulepszenie:" };

            if (lang < strs.Length)
            {
                return strs[lang];

            }
            else
            {
                return strs[0];

            }
        }
        else if (type == TaskType._type.findBustHammer)
        {
            string[] strs= { "Founded boosts Hammer:", "Найдено бустов Кувалда:", "Gefundene Stiefel Vorschlaghammer:", "Bulunan çekiç artışları:", "Spanish"," Знайдено Бусто Кувалда:","Potenziamenti del martello trovati:","Znaleziono ulepszenie: młotek:" };

            if (lang < strs.Length)
            {
                return strs[lang];

            }
            else
            {
                return strs[0];

            }
        }
        else if (type == TaskType._type.findBustLight)
        {
            string[] strs= { "Founded boosts Lightbulb:", "Найдено бустов Лампочка:", "Gefundene Erhöhungen Birne:", "Bulunan ampul artışları:", "Spanish", "Знайдено Бусто Лампочка:","Potenziamenti della lampadina trovati:","Znaleziono ulepszenie: żarówka:" };
            if (lang < strs.Length)
            {
                return strs[lang];

            }
            else
            {
                return strs[0];

            }
        }
        else if (type == TaskType._type.findBustSpeed)
        {
            string[] strs= { "Founded speed boosts :", "Найдено бустов Ускорение:", "Boost gefunden Beschleunigung:", "Bulunan ivme artışları:", "Spanish", "Знайдено Бусто Прискорення:","Potenziamenti trovati dell'accelerazione:","Znaleziono ulepszenie: przyspieszenie:"};

            if (lang < strs.Length)
            {
                return strs[lang];

            }
            else
            {
                return strs[0];

            }
        }
        else if (type == TaskType._type.findBustZone)
        {
            string[] strs= { "Founded boosts slowdown:", "Найдено бустов Замедление:", "Boost langsam gefunden:", "Bulunan yavaşlama artışları:", "Spanish", "Знайдено Бусто Уповільнення:","Potenziamenti trovati del rallentamento:","Znaleziono ulepszenie: zwolnienie:" };
            if (lang < strs.Length)
            {
                return strs[lang];

            }
            else
            {
                return strs[0];

            }
        }
        else if (type == TaskType._type.findColor)
        {
            string[] strs= { "Founded unique colors:", "Найдено уникальных цветов:", "Gefundene einzigartige Farben:", "Bulunan benzersiz renk:", "Spanish", "Знайдено унікальних квітів:","Colori unici trovati:","Znaleziono unikalne kolory:"};

            if (lang < strs.Length)
            {
                return strs[lang];

            }
            else
            {
                return strs[0];

            }
        }
        else if (type == TaskType._type.points)
        {
            string[] strs= { "Collected points:", "Заработано очков:", "Verdiente Punkte:", "Toplanan puanlar:", "Spanish", "Зароблено очок:","Punti raccolti:","Zebrano punkty:"};

            if (lang < strs.Length)
            {
                return strs[lang];

            }
            else
            {
                return strs[0];

            }
        }
        // Reached only when type matches none of the fifteen branches above.
        return "ERROR";
    }
}
