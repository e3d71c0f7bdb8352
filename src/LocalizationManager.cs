/*
 * Chooses one language's set of game text when the scene starts and publishes it through a static
 * accessor. Awake registers the component and then picks a language: in the Unity editor from the
 * testInt Inspector value, and in a build from the device's system language. It then calls one of
 * eight language methods. Each method replaces the public string arrays with new arrays and sets
 * greeting. Callers read the arrays by index, so every language method lists its phrases in the
 * same order. Within this class only Awake calls the language methods, so the chosen text stays
 * fixed after startup.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Attached to a scene object, this component acts as a single shared lookup of localized strings.
/// Other scripts reach it through Instance rather than holding their own reference.
/// </summary>
public class LocalizationManager : MonoBehaviour {

	/// <summary>
	/// Overwritten by every language method with a short hello in that language, for example
	/// "Bonjour!" after French runs.
	/// </summary>
	public string greeting;
	/// <summary>
	/// Used only inside the editor to force a language without changing the machine's locale. 0
	/// English, 1 Portuguese, 2 French, 3 Russian, 4 Chinese, 5 Spanish, 6 Japanese, 7 German. Any
	/// other value runs no language method, so the arrays keep whatever the field initialisers or
	/// the Inspector gave them.
	/// </summary>
	public int testInt;
	/// <summary>
	/// Static, so it is shared across the whole program and set in Awake. It stays null until some
	/// LocalizationManager has run Awake, and if several exist the one whose Awake ran last wins.
	/// </summary>
	static LocalizationManager instance;
	/// <summary>
	/// Only Russian and Chinese assign this, both setting it to 0. The other language methods leave
	/// it at whatever the Inspector supplied.
	/// </summary>
	public int fontValue;


	/// <summary>
	/// Holds the general UI phrases, looked up by position. For example, keys[2] is "Try Again!"
	/// after English runs and "Essaye encore!" after French runs. Because each language method
	/// assigns a brand new array, a caller that kept a reference to the old array keeps the old
	/// text.
	/// </summary>
	public string[] keys = new string[]{ };

	/// <summary>
	/// Six short tips in the same order in every language method, so an index chosen elsewhere
	/// names the same tip in each language.
	/// </summary>
	public string[] frontHints = new string[]{ };
	/// <summary>
	/// Ten statistic labels. The first eight follow the same order as the stat labels at keys[40]
	/// to keys[47], and the last two add zap and heart counts.
	/// </summary>
	public string[] statNames = new string[]{ };
	/// <summary>
	/// Prefixes meant to be placed before a food name, which is why most carry a trailing space, as
	/// in "Vegan " plus "Burger".
	/// </summary>
	public string[] vegMods = new string[]{ };
	/// <summary>
	/// Food names by position. With 43 entries, index 0 is the hotdog, 38 is a filler slot, and 39
	/// to 42 are the four star flavours.
	/// </summary>
	public string[] foodName = new string[]{ };
	/// <summary>
	/// Thirteen character names by position. Index 0 is the plain character and index 11 is the
	/// kitty character named in the pack offer text.
	/// </summary>
	public string[] yumNames = new string[]{ };

	/// <summary>
	/// Read-only, so callers can fetch the shared component but only Awake can replace it.
	/// </summary>
	public static LocalizationManager Instance
	{
		get {
			return instance;
		}

	}

	/// <summary>
	/// Runs once when Unity loads the object, before Start. The language is therefore settled
	/// before other scripts' Start methods run, though another script's Awake may run first and see
	/// Instance as null.
	/// </summary>
	void Awake(){
		
		// Registered before any text is chosen, so Instance is already set even if no language
		// method ends up being called.
		instance = this;
		// The editor check exists so that testing can switch language through testInt. Builds on a
		// device always take the else branch and follow the system locale.
		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor) {
			
			// These are separate ifs rather than an else chain, but testInt holds a single value,
			// so at most one of them runs.
			if(testInt == 0){
				English();
			}
			if(testInt == 1){
				Portuguese();
			}
			if(testInt == 2){
				French();
			}
			if(testInt == 3){
				Russian();
			}
			if(testInt == 4){
				Chinese();
			}
			if(testInt == 5){
				Spanish();
			}
			if(testInt == 6){
				Japanese();
			}
			if(testInt == 7){
				German();
			}

		} else {
			// Checked in order, with the first match winning. The three Chinese enum values all
			// map to the same Chinese method. Any locale not listed here, such as Italian, falls
			// through to English at the end.
			if(Application.systemLanguage == SystemLanguage.English){ English();
			}
			else if(Application.systemLanguage == SystemLanguage.French){ French();
			}
			else if(Application.systemLanguage == SystemLanguage.Russian){ Russian();
			}
			else if(Application.systemLanguage == SystemLanguage.Portuguese){ Portuguese();
			}
			else if(Application.systemLanguage == SystemLanguage.Spanish){ Spanish();
			}
			else if(Application.systemLanguage == SystemLanguage.Japanese){ Japanese();
			}
			else if(Application.systemLanguage == SystemLanguage.German){ German();
			}
			else if(Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional){ Chinese();
			}
			else {English();}
		}
	}



	/// <summary>
	/// Sets all five arrays and greeting for English. This is also the fallback for unlisted system
	/// languages.
	/// </summary>
	void English()
	{
		// 57 entries, indices 0 to 56. Entries 28 to 30 are the long hint lines. Entries 40 to 47
		// end in a colon because a number is appended after them. Entries 52 and 53 use Unity UI
		// rich text color tags to tint the character name. The trailing comma after the last entry
		// is legal C# and adds no element.
		keys = new string[] {
			"Your Score",
			"High Score",
			"Try Again!",
			"Go!",
			"Credits",
			"Reset",
			"Bonus",
			"Monster Evaded!",
			"Favourite Food",
			"Health Restored",
			"Lunch Time!",
			"Breakfast Time!",
			"Eat Your Greens!",
			"Nature's Candy!",
			"Dinner Time!",
			"Time for Desert!",
			"Midnight Buffet!",
			"Time for a Picnic!",
			"Fire up the Grill!",
			"Fruit Salad!",
			"Coin Collected!",
			"Zapped!",
			"Eaten!",
			"The Silver Poop!",
			"The Golden Poop!",
			"The Poop of Infinity!",
			"Spicy!",
			"Sweet!",
			"Hint: Each battery you hit takes away one health point! Find hearts to restore your health!",
			"Hint: If you see a hungry monster, GET AWAY FAST! It will give up if you can get far enough away.",
			"Hint: If you see a monster hiding in a meteor, try not to hit it! If it cracks open, you'll be lunch!",
			"Includes Future Characters!",
			"How To Yum",
			"Yummy!",
			"Yucky!",
			"All You Can Eat Pack!",
			"All Characters Unlocked!",
			"Leaderboards",
			"Crave!",
			"Craving Complete!",
			"Miles Travelled:",
			"Stars Eaten:",
			"Spicy Blasts: ",
			"Asteroids Smashed: ",
			"Monsters Evaded: ",
			"Times Stuck: ",
			"Cravings Achieved: ",
			"Poops Made: ",
			"Or",
			"Restore Purchases",
			"Welcome to Yum Yummy Superlicious!",
			"Welcome back to Yum Yummy Superlicious!",
			"Unlocked any characters yet? Get them all here, including the exclusive <color=#ffed35ff>Kitty Yum!</color>",
			"Get Maximum Yum! Get all characters, including the exclusive <color=#ffed35ff>Kitty Yum!</color>",
			"Let's Play!",
			"Bubble Shield!",
			"All You Can Eat Pack Exclusive!",
		};

		// The order matters because another language method's array is read by the same index.
		// Index 0 is the double-points tip in each language, and index 5 is the go-button prompt.
		frontHints = new string[] {
			"Any food I eat during spicy mode is worth double points!",
			"Flying into poop can sometimes be a good escape plan. For reals",
			"Eating three matching foods will give a triple bonus boost!",
			"Eat three matching stars for a mega-triple bonus!",
			"I'm starving! Let's go!",
			"Hit the GO button and let's eat!"
		};

		// English keeps a trailing colon and space only on the first label, as in "Miles
		// Travelled: ". The others have none, so any spacing must come from the caller.
		statNames = new string[] {
			"Miles Travelled: ", "Stars Eaten", "Spicy Blasts", "Asteroids Smashed", "Monsters Evaded", "Times Stuck", "Cravings Achieved", "Poops Made", "Times Zapped", "Hearts Eaten"
		};

		// English supplies four prefixes, while every other language method supplies one. After a
		// non-English load, only index 0 exists.
		vegMods = new string[] {
			"Faux-", "Vegan ", "Soy ", "Veggie "
		};

		// The word "Null" at index 38 fills a slot so that the four star foods stay at indices 39
		// to 42. Compare French, where index 39 is "Etoile à la myrtille", the blueberry star.
		foodName = new string[] {
			"Hotdog", "Chicken", "Burger", "Pizza", "Sandwich", "Bacon", "Egg", "Muffin", "Pancake", "Waffle", "Toast", "Cinnamon Bun", "Carrot", "Broccoli", "Tomato", "Eggplant", "Radish", "Corn", "Lettuce", "Strawberry", "Banana", "Apple", "Orange", "Pineapple", "Watermelon", "Cherry", "Cheese", "Fish", "Ham", "Steak", "Sushi", "Taco", "Pie", "Cake", "Cookie", "Ice Cream", "Cupcake", "Donut", "Null", "Blueberry Star", "Pinkberry Star",	"Citrus Star", "Mint Star"
		};

		// Thirteen names, each lining up with the same character index in every language method.
		yumNames = new string[] {
			"Yum", "Baby Yum", "Healthy Yum", "Nerd Yum", "Punk Yum", "Ninja Yum", "Wasteland Yum", "Robo-Yum", "Yeti Yum", "Octo Yum", "Barbarian Yum","Kitty Yum", "Super Yum"
		};

		// Set last, after the arrays, so it is updated together with the rest of the text.
		greeting = "Hello!";
	}

	/// <summary>
	/// Replaces the same five arrays and greeting with Portuguese text. It does not touch
	/// fontValue.
	/// </summary>
	void Portuguese(){
		keys = new string[] {
			"Your Score",
			"High Score",
			"Tente Novamente",
			"Go!",
			"Créditos",
			"Começar de novo",
			"Bonus",
			"Escapou do Monstro",
			"Comida Favorita",
			"Vida Restaurada",
			"Hora do Almoço",
			"Café da Manhã!",
			"Coma salada!",
			"Guloseimas Naturais!",
			"Hora da Janta!",
			"Hora da Sobremesa!",
			"Lanchinho da Meia Noite!",
			"Hora do Piquenique!",
			"Churrasqueira quente!",
			"Salada de Fruta!",
			"Moeda Coletada!",
			"Eletrecutado!",
			"Devorado!",
			"Cocô de Prata!",
			"Cocô de Ouro!",
			"Cocô do Infinito!",
			"Apimentado!",
			"Doce!",
			"Dica: Cada bateria q vc tocar vai tirar um ponto de vida. Procure por corações para restaurar sua energia!",
			"Dica: Se você avistar monstros com fome, FUJA RÁPIDO! O monstro vai te deixar em paz se você estiver longe o bastante.",
			"Dica: Se você perceber monstros escondidos atrás dos meteoros, evite tocá-los. Se eles quebrarem, você vira lanche!",
			"Inclui acesso à todos os futuros personagens!",
			"Como Jogar.",
			"Delícia!",
			"Nojento!",
			"Pacote Rodízio!",
			"Todos os Personagens Desbloqueados",
			"Leaderboards",
			"Desejo!",
			"Desejo Completo!",
			"Distância Viajada",
			"Estrelas Consumidas",
			"Explosões Apimentadas",
			"Asteroides Destruídos",
			"Escapadas do Monstro",
			"Ficou Preso",
			"Desejos Completados",
			"Total de Cocô",
			"Ou",
			"Restaurar Compras",
			"Bem vindo ao mundo do Yum Yummy Superlicious!",
			"Bem vindo de volta ao mundo do Yum Yummy Superlicious!",
			"Ja desbloqueou algum personagem? Desbloquei todos aqui, incluindo o exclusivo Gatinho Yum! ",
			"Pegue todos os personagens, incluindo o exclusivo gatinho Yum!",
			"Vamos Jogar!",
			"Bubble Shield!",
			"Pacote Rodízio exclusivo!"
		};

		frontHints = new string[] {
			"Qualquer comida consumida durante o modo pimenta vale o dobro dos pontos!",
			"Pode parecer mentira, mas às vezes voar de encontro a um cocô pode ser uma maneira de salvar sua vida.",
			"Três comidas iguais em sequência dão 3x bônus!",
			"Três estrelas da mesma cor em sequência dão um mega-bônus triplo!",
			"Estou faminto! Vamos nessa!!",
			"Aperte o botão GO para começar o jogo!"
		};

		statNames = new string[] {
			"Distância Viajada", "Estrelas Consumidas", "Explosoes Picantes", "Asteróides Destruídos", "Escapadas do Monstro", "Ficou Preso", "Desejos Completados", "Total de cocô", "Foi Eletrecutado", "Corações Consumidas"};

		// Only one prefix here, so vegMods.Length drops from 4 to 1 compared with English.
		vegMods = new string[] {
			"Veganista "
		};

		// Index 38 is left blank here, unlike the English word, while the star names still begin
		// at index 39.
		foodName = new string[] {
			"Hotdog", "Galinha", "Burger", "Pizza", "Sanduíche", "Bacon", "Ovo", "Muffin", "Panqueca", "Waffle", "Torrada", "Cinnamon Bun", "Cenoura", "Brócoli", "Tomate", "Beringela", "Radish", "Espiga de Milho", "Alface", "Morango", "Banana", "Maçã", "Laranja", "Abacaxi", "Melancia", "Cereja", "Queijo", "Peixe", "Presunto", "Bife", "Sushi", "Taco", "Torta", "Bolo", "Biscoito", "Sorvete", "Cupcake", "Rosca Doce", "", "Estrela de Blueberry", "Estrela de Pinkberry", "Estrela Citrus", "Estrela de Menta"
		};

		yumNames = new string[] {
			"Yum", "Yum Baby", "Yum Saúde", "Yum Nerd", "Yum Punk", "Yum Ninja", "Yum Desolado", "Yum Robô", "Yum Monstro da Neve", "Yum Polvo", "Yum Bárbaro",	"Gatinho Yum", "Yum Herói"
		};

		greeting = "Olá!";

	}

	/// <summary>
	/// French text. Its keys follow the English order, so keys[7] is the monster-escape message in
	/// both languages.
	/// </summary>
	void French(){
		keys = new string[] {
			"Ton score",
			"Score maximal",
			"Essaye encore!",
			"Go!",
			"Générique",
			"Réinitialiser",
			"Bonus",
			"Monstre échappé!",
			"Plat Préféré",
			"Santé Rétablie",
			"C'est l'heure de manger!",
			"C'est l'heure du p'tit déj!",
			"Mange tes légumes!",
			"Bonbons naturels!",
			"C'est l'heure du dîner!",
			"On passe au dessert!",
			"Buffet de minuit!",
			"C'est le moment d'aller pique-niquer!",
			"Fais chauffer le barbeuc!",
			"Salade de fruits!",
			"Pièces collectées!",
			"Electrocuté!",
			"Mangé!",
			"Caca argenté!",
			"Caca doré!",
			"Caca à l'infini!",
			"Epicé!",
			"Sucré!",
			"Indice: Chaque pile que tu touches t'enlève un point de santé! Trouve les coeurs pour la rétablir!",
			"Indice : Si tu vois un monstre affamé, ENFUIS-TOI VITE! Il abandonnera si tu t'éloignes suffisamment!",
			"Indice: Si tu vois un monstre caché dans une météorite, essaye de ne pas l'heurter! Si elle se casse et le monstre sort, tu finira en casse-croûte!",
			"Comprend des nouveaux persos!",
			"Comment 'Yummer'",
			"Miam!",
			"Beurk!",
			"Kit de buffet à volonté!",
			"Tous les persos débloqués!",
			"Tableaux de classements!",
			"Envie irrésistible!",
			"Appétit rassasié!",
			"Kilomètres parcouruts",
			"Etoiles mangées:",
			"Explosions épicées:",
			"Astéroïdes démolies:",
			"Monstres échappés:",
			"Nombres de fois bloqué:",
			"Appétits rassasiés:",
			"Cacas faits:",
			"Ou",
			"Restaurer les achats",
			"Bienvenu sur Yum Yummy Superlicious!",
			"Bon retour sur Yum Yummy Superlicious!",
			"Pas encore déverrouillé de nouveaux personnages? Obtiens les tous ici, y compris l'exclusif Chaton Yum!",
			"Obtiens tous les personnages, y compris l'exclusif Chaton Yum!",
			"Jouons!",
			"Bubble Shield!",
			"Kit de buffet à volonté exclusif"
		};

		frontHints = new string[] {
			"N'importe qu'elle nourriture mangée pendant le mode épicé vaut le double des points!",
			"Parfois, se jeter dans un caca peut-etre un bon plan d'évasion. Pour de vrai",
			"Manger trois aliments identiques te permettra d'aller trois fois plus vite! ",
			"Manger trois étoiles identiques dans la zone sucrée te donnera un super triple bonus!",
			"Je meurs de faim! Allons-y!",
			"Presse le bouton GO et commence à manger!"
		};

		statNames = new string[] {
			"Kilomètres parcouruts", "Etoiles mangées", "Explosions épicées", "Astéroïdes démolies", "Monstres échappés", "Nombres de fois bloqué", "Appétits rassasiés", "Cacas faits", "Nombres de fois électrocuté", "Coeurs mangés"
		};

		vegMods = new string[] {
			"Végétalien "
		};

		foodName = new string[] {
			"Hotdog", "Poulet", "hamburger", "Pizza", "Sandwich", "Bacon", "Oeuf", "Muffin", "Crêpe", "Gauffre", "Pain grillé", "Brioche à la cannelle", "Carotte", "Brocoli", "Tomate", "Aubergine", "Radis", "Maïs", "Laitue", "Fraise", "Banane", "Pomme", "Orange", "Ananas", "Pastèque", "Cerise", "Fromage", "Poisson", "Jambon", "Steak", "Suchi", "Taco", "Tarte", "Gâteau", "Cookie", "Glace", "Cupcake", "Beignet", "", "Etoile à la myrtille", "Etoile aux fruits rouges", "Etoile au citron", "Etoile à la menthe"
		};

		yumNames = new string[] {
			"Yum", "Bébé Yum", "Sportif Yum", "Geek Yum", "Punk Yum", "Ninja Yum", "Désert Yum", "Robot-Yum", "Yéti Yum", "Pouple Yum", "Barbare Yum",	"Chaton Yum", "Yum-héros"
		};

		greeting = "Bonjour!";		

	}

	/// <summary>
	/// Russian text. This method also resets fontValue, which English, Portuguese, French, Spanish,
	/// Japanese and German leave unchanged.
	/// </summary>
	void Russian(){
		// Assigned before the arrays, so fontValue is already 0 by the time Awake returns.
		fontValue = 0;
		keys = new string[] {
			"Твой результат",
			"Рекорд",
			"Попробуй ещё!",
			"Go!",
			"Титры",
			"Сбросить",
			"Бонус",
			"Уклонился от монстра",
			"Любимая еда",
			"Здоровье восстановлено",
			"Время обеда!",
			"Время завтрака!",
			"Ешь овощи!",
			"Полезная конфета!",
			"Время ужина!",
			"Время десерта!",
			"Ночной буфет!",
			"Время для пикника!",
			"Доставай гриль!",
			"Фруктовый салат!",
			"Получена монета!",
			"Удар током!",
			"Тебя съели!",
			"Серебряная какуля!",
			"Золотая какуля!",
			"Какуля бесконечности!",
			"Острое!",
			"Сладкое!",
			"Подсказка: При столкновении с батарей ты теряешь одну жизнь! Подбирай сердечки, чтобы восстановить здоровье!",
			"Подсказка: Если видишь голодного монстра, УБЕГАЙ СКОРЕЕ! Он отстанет, если ты убежишь далеко.",
			"Подсказка: Если видишь, как монстр прячется в метеорите, постарайся не столкнуться с ним! Монстр выскочит из него и съест тебя!",
			"Включает будущих персонажей!",
			"Как играть",
			"Вкусняшки!",
			"Бяки!",
			"Комплект Шведский Стол!",
			"Все персонажи разблокированы!",
			"Рейтинг игроков",
			"Жажда!",
			"Жажда утолена!",
			"Расстояние пройдено:",
			"Съедено звезд:",
			"Острые рывки: ",
			"Астероиды разбиты: ",
			"Уклонился от монстров: ",
			"Застрял раз: ",
			"Утолил жажду: ",
			"Твои какули: ",
			"Или",
			"Восстановить покупки",
			"Добро пожаловать в Yum Yummy Superlicious!",
			"С возвращением в Yum Yummy Superlicious!",
			"Уже открыли некоторых персонажей? Получите их всех здесь, включая уникальную Киску Ям!",
			"Откройте всех персонажей, в том числе уникальную Киску Ям!",
			"Давайте играть!",
			"Bubble Shield!",
			"Комплект Шведский Стол эксклюзивный"
		};



		frontHints = new string[] {
			"Любая съеденная еда в остром режиме удваивает очки!",
			"Не знаешь, как спастись от врага – попробуй залететь в какулю. Я серьёзно,",
			"Если съесть три одинаковых блюда подряд, то ты получишь тройной бонус!",
			"Если съесть три одинаковых звезды в сладкой зоне, то ты получишь мега-тройной бонус!",
			"Я голоден! Поехали!",
			"Пора есть! Жми кнопку Поехали!"
		};

		statNames = new string[] {
			"Пройденное расстояние", "Съедено звезд", "Острые рывки", "Астероиды разбиты", "Уклонился от монстров", "Застрял раз", "Утолил жажду", "Твои какули", "Удары током", "Сердца едят"
		};

		vegMods = new string[] {
			"Веганский "
		};

		foodName = new string[] {
			"Хотдог", "Курочка", "Бургер", "Пицца", "Сэндвич", "Бекон", "Яйцо", "Маффин", "Блинчик", "Вафля", "Тост", "Булочка с корицей", "Морковка", "Брокколи", "Помидор", "Баклажан", "Редька", "Кукуруза", "Салат", "Клубника", "Банан", "Яблоко", "Апельсин", "Ананас", "Арбуз", "Вишня", "Сыр", "Рыба", "Ветчина", "Стейк", "Суши", "Тако", "Пирог", "Торт", "Печенька", "Мороженое", "Кекс", "Пончик", "null", "Черничная звезда", "Розовичная звезда", "Цитрусовая звезда", "Мятная звезда"
		};

		yumNames = new string[] {
			"Ям", "Малыш Ям", "Здоровый Ям", "Умник Ям", "Панк Ям", "Ниндзя Ям", "Бродяга Ям", "Робо-Ям", "Йети Ям", "Окто-Ям", "варвар-Ям",	"Киска Ям", "Cупер Ям"
		};

		greeting = "Привет!";
	}

	/// <summary>
	/// Reached for Chinese, ChineseSimplified and ChineseTraditional system languages alike, so all
	/// three show the same text.
	/// </summary>
	void Chinese(){
		// Like Russian, this sets fontValue to 0 rather than leaving the Inspector value.
		fontValue = 0;
		// Several long entries here contain \n, which forces a line break in UI text, for example
		// in the hint lines at indices 28 to 30.
		keys = new string[] {
			"您的得分",
			"最高分",
			"再试一次！",
			"Go!",
			"制作人员",
			"重置",
			"奖励   ",
			"怪兽逃走啦",
			"最爱的食物",
			"恢复健康",
			"午餐时间！",
			"早餐时间",
			"吃掉你的蔬菜！",
			"天然糖果",
			"晚餐时间",
			"甜点时间！",
			"午夜自助餐！",
			"野餐时间！",
			"生火烧烤！",
			"水果沙拉！",
			"获得金币！",
			"击中！",
			"吃掉！",
			"银便便",
			"金便便",
			"",
			"好辣！",
			"好甜！",
			"提示：每击中一个电池就会失去一个健康值！\n找到爱心去恢复你的健康！",
			"提示：如果你看见一只饥饿的怪兽，请快逃！\n当远离它的时候，它才会放弃吃掉你。",
			"提示:如果你看见有怪物躲在流星里，不要试着撞破它，\n否则你将会成为怪物的午餐！",
			"包括未来的角色",
			"怎么吃",
			"美味的！",
			"难吃的！",
			"特价套餐",
			"解锁所有角色！",
			"积分榜",
			"",
			"渴求完成！",
			"旅行英里",
			"吃掉星星",
			"吃辛辣的食物",
			"撞碎小行星",
			"怪兽逃走啦",
			"陷在便便中",
			"渴望实现",
			"拉便便",
			"或者",
			"恢复购买",
			"欢迎来到Yum Yummy Superlicious!",
			"欢迎回到Yum Yummy Superlicious!",
			"还没解锁所有角色么？在这里获得所有角色，\n包括独有的凯蒂猫Yum!",
			"解锁所有角色，\n包括独有的凯蒂猫Yum!",
			"让我们开始吧！",
			"Bubble Shield!",
			"吃到饱礼包独家"
		};



		frontHints = new string[] {
			"辣模式吃的任何东西都会获得双倍分数！",
			"有的时候飞到便便里也是一个好的逃跑计划。 真的。",
			"吃掉三个相同的食物将会有三倍积分的增加！",
			"在甜甜区吃掉三个相同的星星就会获得一个巨大的三倍奖励！",
			"我很饿！让我们出发！",
			"点击 'Go' j键，开始吃！"
		};

		statNames = new string[] {
			"旅行英里", "吃掉星星", "吃辛辣的食物", "撞碎小行星", "怪兽逃走啦", "陷在便便中", "渴望实现", "拉便便", "击中次数", "吃了心"
		};

		vegMods = new string[] {
			"素 "
		};

		foodName = new string[] {
			"热狗", "鸡肉", "汉堡", "披萨", "三明治", "培根", "鸡蛋", "马芬", "松饼", "华夫饼", "吐司", "肉桂卷", "胡萝卜", "西兰花", "西红柿", "茄子", "萝卜", "玉米", "生菜", "草莓", "香蕉", "苹果", "橘子", "菠萝", "西瓜", "樱桃", "奶酪", "鱼", "火腿", "牛排", "寿司", "塔可", "派", "蛋糕", "饼干", "冰激凌", "纸杯蛋糕", "甜甜圈", "", "蓝莓星", "粉莓星", "橘子星", "薄荷星"
		};

		yumNames = new string[] {
			"Yum", "Yum 宝宝", "健壮Yum", "御宅Yum", "朋克Yum", "忍者Yum", "荒原Yum", "机器人Yum", "雪人Yum", "章鱼Yum", "野蛮人Yum", "凯蒂猫Yum", "超级英雄Yum"
		};

		greeting = "您好";

	}


	/// <summary>
	/// Spanish text. vegMods gets one prefix with no trailing space, so it joins directly onto a
	/// food name.
	/// </summary>
	void Spanish(){
		keys = new string[] {
			"Tu puntuación",
			"Puntuación máxima",
			"Inténtalo de nuevo",
			"¡Salida!",
			"Créditos",
			"Reiniciar",
			"Premio",
			"¡Monstruo evadido!",
			"Comida favorita",
			"Salud restablecida",
			"¡Hora de comer!",
			"¡Desayuno!",
			"¡Come tus verduras!",
			"¡Golosinas de la naturaleza!",
			"¡Hora de cenar!",
			"!Hora de comer postre!",
			"¡Buffet de medianoche!",
			"¡Hora de hacer picnic!",
			"¡Prende la barbacoa!",
			"¡Ensalada de frutas!",
			"¡Moneda recogida!",
			"¡Electrecutado!",
			"¡Comido!",
			"¡Caca de plata!",
			"¡Caca de oro!",
			"- No longer in use",
			"¡Picante!",
			"¡Dulce!",
			"Sugerencia: ¡Cada pila que toques te quitará un punto de la salud! ¡Busca corazones para restablecer tu salud!",
			"Sugerencia: ¡Si ves a un monstruo hambriento, CORRE CON PRISA! Se dará por vencido si estás lejos ",
			"Sugerencia: ¡Si ves a un monstruo escondido en un meteorito, intenta no chocarte con él! ¡Si se parte y abre, serás su almuerzo!",
			"¡Incluye personajes que salgan en el futuro!",
			"Cómo ser Yum",
			"¡Yummy!",
			"¡Buaj, asqueroso!",
			"¡Kit de todo lo que puedas comer!",
			"¡Todos los personajes han sido desbloqueados!",
			"Tablas de clasificación",
			"¡Capricho!",
			"¡Capricho completado!",
			"Millas viajadas",
			"Estrellas consumidas",
			"Explosiones picantes",
			"Asteroides destruídos",
			"Monstruos evadidos",
			"Número de ocasiones atascado",
			"Caprichos cumplidos",
			"Número de cacas hechadas",
			"O",
			"Restaurar compras",
			"Bienvenidos a Yum Yummy Superlicious!",
			"Bienvenidos de vuelta a Yum Yummy Superlicious!",
			"Conseguiste algún personaje nuevo? Coleccionalos todos aquí, incluyendo el exclusivo Kitty Yum!",
			"Colecciona todos los personajes, incluyendo el exclusivo Kitty Yum!",
			"Juguemos!",
			"Bubble Shield!",
			"¡Kit de todo lo que puedas comer exclusivo!"
		};



		frontHints = new string[] {
			"¡Cualquier comida que consuma durante el modo picante me dará el doble de puntos!",
			"De vez en cuando, chocarme con caca puede ser un buen plan de escape. En serio.",
			"¡Comer tres comidas idénticas te dará un aumento triple del premio! ",
			"¡Comer tres estrellas idénticas en la zona dulce te dará un aumento mega triple del premio!",
			"¡Estoy hambriento! ¡Vámonos!",
			"¡Dale al botón de salida y comamos!"
		};

		statNames = new string[] {
			"Millas viajadas", "Estrellas consumidas", "Explosiones picantes", "Asteroides destruídos", "Monstruos evadidos", "Número de ocasiones atascado", "Caprichos cumplidos", "Número de cacas hechadas", "Número de veces electrocutado", "Corazones comidos"
		};

		vegMods = new string[] {
			"Vegano"
		};

		foodName = new string[] {
			"Perrito caliente", "Pollo", "Hamburguesa", "Pizza", "Bocadillo", "Bacon", "Huevo", "Magdalena", "Crepe", "Gofre", "Tostada", "Pastel de canela", "Zanahoria", "Brócoli", "Tomate", "Berenjena", "Rábano", "Maíz", "Lechuga", "Fresa", "Plátano", "Manzana", "Naranja", "Piña", "Sandía", "Cereza", "Queso", "Pescado", "Jamón de York", "Entrecot", "Sushi", "Taco", "Tarta", "Pástel", "Galleta", "Helado", "Magdalena", "Donut", "", "Estrella de arándanos", "Estrella de pinkberry", "Estrella de agrios", "Estrella de menta"
		};

		yumNames = new string[] {
			"Yum", "Yum bebé", "Yum saludable", "Yum empollón", "Yum punkarra", "Yum ninja", "Yum guerrero del camino", "Yum robot", "Yum yeti", "Yum pulpo", "Yum bárbaro",	"Gatito Yum", "Héroe Yum"
		};

		greeting = "¡Hola!";

	}

	/// <summary>
	/// Japanese text. Many short keys include \n to split a phrase over two lines in the UI.
	/// </summary>
	void Japanese(){
		// Keeps the same 57-position layout as English, so keys[39] is the craving-complete
		// message here too.
		keys = new string[] {
			"スコア",
			"ハイスコア",
			"もう1回！",
			"GO!",
			"クレジット",
			"リセット",
			"ボーナス",
			"モンスター\n回避！",
			"好物",
			"ライフ\n回復",
			"ランチ\nタイム！",
			"朝ごはん\nタイム！",
			"野菜を\nお食べ！",
			"自然の\nキャンディ",
			"ディナー\nタイム！",
			"デザートの\n時間！",
			"深夜の\nビュッフェ！",
			"ピクニックの\n時間！",
			"こんがり\nグリル！",
			"フルーツ\nサラダ！",
			"コインを\nゲット！",
			"ビリビリ！",
			"食べられた！",
			"銀の\nウンチ！",
			"金の\nウンチ！",
			"ムゲンの\nウンチ！",
			"スパイシー！",
			"スイート！",
			"ヒント: バッテリーにぶつかるとライフが1減っちゃうので注意！\nハートを探してライフを回復しよう！",
			"ヒント: お腹をすかせたモンスターを見かけたら、急いで逃げよう！\n遠くに離れればあきらめるはずだから",
			"ヒント: いん石に隠れてるモンスターを見つけたら、当たらないように注意！\nいん石が割れると出てきて、こっちが食べられちゃうからね！",
			"今後のアップデート分も無料！",
			"遊び方",
			"大好き！",
			"キライ！",
			"食べ放題パック！",
			"全キャラ\nアンロック！",
			"ランキング！",
			"クレイブ！",
			"クレイブバー\n満タン！",
			"移動距離: ",
			"食べた星: ",
			"スパイシーブラスト: ",
			"破壊したいん石: ",
			"回避したモンスター: ",
			"ウンチはまり: ",
			"達成クレイブ: ",
			"ウンチ回数: ",
			"または",
			"Restore Purchases",
			"「ヤム・ウマーイ・スーパーデ\nリシャス」にようこそ！",
			"「ヤム・ウマーイ・スーパーデ\nリシャス」にお帰りなさい！",
			"まだキャラをアンロックできてない？\nそれなら全部まとめてしちゃおう、キティヤムもね！",
			"全キャラまとめてアンロックし\nちゃおう、キティヤムもね！",
			"Let's Play!",
			"Bubble Shield!",
			"食べ放題パック排他的！"
		};

		frontHints = new string[] {
			"スパイシーモード中に食べた食べ物はポイント2倍！",
			"ウンチに飛び込むのは、モンスターから逃げる方法としては悪くない。いやほんとに",
			"同じ食べ物を3回連続で食べると、ボーナス3倍ブースト！",
			"スイートゾーンで同じ星を3回連続で食べると、メガ3倍ボーナス！",
			"お腹すいた！さあ行こう！",
			"GOボタンを押して、さあ食事だ！"
		};

		statNames = new string[] {
			"移動距離", "食べた星", "スパイシーブラスト", "破壊したいん石", "回避したモンスター", "ウンチはまり", "達成クレイブ", "ウンチ回数", "ビリビリした時間", "Hearts Eaten"
		};

		vegMods = new string[] {
			"ビーガン"
		};

		foodName = new string[] {
			"ホットドグ", "チキン", "バーガー", "ピザ", "サンドイッチ", "ベーコン", "タマゴ", "マフィン", "パンケーキ", "ワッフル", "トースト", "シナモンバン", "ニンジン", "ブロッコリー", "トマト", "ナス", "大根", "もろこし", "レタス", "イチゴ", "バナナ", "リンゴ", "オレンジ", "パイナップル", "スイカ", "チェリー", "チーズ", "お魚", "ハム", "ステーキ", "スシ", "タコス", "パイ", "ケーキ", "クッキー", "アイス", "カップケーキ", "ドーナツ", "Null", "ブルーベリースター", "ピンクベリースター", "シトラススター", "ミントスター"
		};

		yumNames = new string[] {
			"Yum", "ベイビーヤム", "ヘルシーヤム", "オタクヤム", "パンクヤム", "ニンジャヤム", "世紀末ヤム", "ロボヤム", "イエティヤム", "オクトヤム", "戦士ヤム", "キティヤム", "ヒーローヤム"
		};

		greeting = "こんにちは!";

	}

	/// <summary>
	/// German text, applied when the system language is German or testInt is 7 in the editor.
	/// </summary>
	void German(){
		keys = new string[] {
			"Deine Punkte",
			"Rekord",
			"Versuch's nochmal!",
			"Los!",
			"Credits",
			"Neustart",
			"Bonus",
			"Das war knapp!",
			"Lieblingsessen",
			"Leben aufgefüllt",
			"Mittagessen!",
			"Frühstück!",
			"Iss dein Gemüse!",
			"Natur pur!",
			"Abendessen!",
			"Nachtisch!",
			"Mitternachtsbuffet!",
			"Picknick Zeit!",
			"Schmeiß den Grill an!",
			"Fruchtsalat!",
			"Münze gesammelt!",
			"Gegrillt!",
			"Verputzt!",
			"Der silberne Furz!",
			"Der goldene Furz!",
			"Der Furz für die Ewigkeit!",
			"Scharf!",
			"Süß!",
			"Jede Batterie mit der du zusammenstößt, nimmt ein Leben. Finde Herzen um deine Leben wieder aufzufüllen!",
			"Tipp: Siehst du ein hungriges Monster, HAU SCHNELL AB! Es wird von dir ablassen, wenn du weit genug weg bist.",
			"Tipp: Siehst du ein Monster, dass sich in einem Meteor versteckt. Versuch es zu umgehen! Wenn es ausbricht, bist du Toast!",
			"Beinhaltet zukünftige Charaktere!",
			"Speisekarte",
			"Lecker!",
			"Ekelig!",
			"Endloses Büffet!",
			"Alle Charaktere freigeschaltet!",
			"Bestenlisten",
			"Heißhunger!",
			"Heißhunger gestillt!",
			"Kilometer zurückgelegt:",
			"Sterne verputzt:",
			"Scharf geschossen:",
			"Asteroiden zerstört:",
			"Monstern entwischt:",
			"Festgesteckt:",
			"Heißhunger gehabt:",
			"Gefurzt:",
			"oder",
			"Restore Purchases",
			"Willkommen bei Yum Yummy Superlicious!",
			"Willkommen zurück bei Yum Yummy Superlicious!",
			"Hast du schon alle Charaktere freigeschaltet? Hol dir alle hier, einschließlich dem exklusiven Kätzchen Yum!",
			"Hol dir alle Charaktere, einschließlich dem exklusiven Kätzchen Yum!",
			"Auf geht's!",
			"Bubble Shield!",
			"Endloses Büffet exklusiv!",
		};

		frontHints = new string[] {
			"Jedes Essen, dass ich während der 'scharfen' Phase verputze, gibt doppelt Punkte!",
			"In eine Furzwolke zu fliegen, kann ein guter Fluchtplan sein. Ehrlich.",
			"Verputze drei gleiche Sorten Futter und du bekommst dreifachen Bonus!",
			"Verputze drei gleiche Arten Sterne in der süßen Zone und du bekommst einen dreifachen mega Bonus!",
			"Ich verhungere! Leg los!",
			"Hau auf den LOS Knopf und lass uns futtern!"
		};

		statNames = new string[] {
			"Kilometer zurückgelegt:", "Sterne verputzt:", "Scharf geschossen:", "Asteroiden zerstört:", "Monstern entwischt:", "Festgesteckt:", "Heißhunger gehabt:", "Gefurzt:", "Geblitzt:", "Herzen verputzt"
		};

		vegMods = new string[] {
			"Vegan"
		};

		// Same 43-slot layout: index 38 is blank and the star names occupy 39 to 42.
		foodName = new string[] {
			"Hot Dog", "Hähnchen", "Burger", "Pizza", "Sandwich", "Speck", "Ei", "Muffin", "Pfannkuchen", "Waffel", "Toast", "Zimtbrötchen", "Karotte", "Brokkoli", "Tomate", "Eierpflanze", "Radieschen", "Korn", "Salat", "Erdbeere", "Banane", "Apfel", "Orange", "Ananas", "Wassermelone", "Kirsche", "Käse", "Fisch", "Schinken", "Steak", "Sushi", "Taco", "Torte", "Kuchen", "Keks", "Eiscrème", "Törtchen", "Donut", "", "Blaubeeren Stern", "Pinkbeeren Stern", "Zitrus Stern", "Minz Stern"
		};

		yumNames = new string[] {
			"Yum", "Baby Yum", "Sport Yum", "Nerd Yum", "Punk Yum", "Ninja Yum", "Ödland Yum", "Robo Yum", "Yeti Yum", "Tintenfisch Yum", "Barbar Yum", "Kätzchen Yum", "Held Yum"
		};

		// As in the other language methods, greeting is set last, after the arrays.
		greeting = "Hallo!";

	}

	void Update(){
	}
}
