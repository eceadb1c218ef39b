/*
 * Holds all on-screen text for four languages in static tables and returns strings by category,
 * language and position. Most tables are jagged arrays with one row per language, in Languages
 * order, and stringList groups them in StringType order, so GetText needs only three array lookups
 * to pick table, row and slot. Overlay buttons take a second step: overlayButtons maps an overlay
 * number to positions in the button captions. Tips take their own path: GetTip draws a random
 * position from a category pool in tips. Callers that must follow language changes are kept in
 * three static lists, added either by passing themselves to GetText or by calling RegisterButton
 * and RegisterTexture. Assigning Language stores the value, prunes null entries and then calls
 * DidUpdateLanguage on labels, buttons and textures, in that order.
 */
using UnityEngine;
// Provides static accessor to text representations in multiple languages. 
// Textures and textmeshes register themselves upon creation, and get updated when 
// the language gets changed.

public class LanguageScript {

	
	/// <summary>
	/// The order fixes which row every per-language table uses, and also the order of
	/// languageNames: English is row 0, Dutch 1, German 2 and Spanish 3. Count equals 4, the number
	/// of real languages, and is not a row itself. Used as an index, it goes one past the end of
	/// every table.
	/// </summary>
	public enum Languages {English,Dutch,German,Spanish,Count};
	/// <summary>
	/// The values index stringList, so their order must match that array's entries exactly.
	/// ButtonLabels is 0 and selects buttonLabels; Boosts is 10 and selects boostTitles;
	/// SystemMessages is 14 and selects systemMessages. Count is 15, the number of tables, and is
	/// not a valid type to pass to GetText. Tip text has no entry here and is reached only through
	/// GetTip.
	/// </summary>
	public enum StringType {ButtonLabels, MenuLabels, ImageTipTitles, ImageTipMessages, OverlayTitles, OverlayMessages, TutorialMessages, HelpText1, HelpText2, HelpText3, Boosts, BoostDescriptions, BoostMessages, MissionMessages, SystemMessages, Count};
	public enum GroupStringType {OverlayButtons, Count};

	/// <summary>
	/// Backing field for Language; it starts as English. Writing this field directly skips
	/// UpdateLabels, so registered listeners are not told about the change. Only the property
	/// setter both stores the value and notifies.
	/// </summary>
	static Languages currentLanguage = Languages.English;
	/// <summary>
	/// Display names in Languages order, so languageNames[(int)Languages.German] gives "Deutsch".
	/// The array has four entries and none for Count, so indexing it with Count throws.
	/// </summary>
	public static readonly string[] languageNames = {"English", "Nederlands", "Deutsch", "Espagnol"};

	/// <summary>
	/// Leaderboard name spliced into several strings below by concatenation. Because it is static
	/// readonly and not const, static initializers run top to bottom. It must stay above every
	/// table that uses it; placed below them, those concatenations would treat it as null and
	/// insert nothing.
	/// </summary>
	static readonly string leaderboardType = "Google Play";
	
	/// <summary>
	/// Button captions, one row of 23 per language, where a position means the same button in every
	/// row. For example, position 4 is "Yes", "Ja", "Ja", "Sí" and position 5 is "No", "Nee",
	/// "Nein", "No". overlayButtons stores positions into these rows. Inserting or reordering an
	/// entry therefore shifts every overlay button that points at or past it.
	/// </summary>
	static readonly string[][] buttonLabels = {
		new string[]{"OK", "Go", "Continue", "Back", "Yes", "No", "Audio", "Language", leaderboardType, "Music is On", "Music is Off", "Sound is On", "Sound is Off", "Facebook Login", "Facebook Logout", "Skip Game Tutorial", "Reset Game Tutorial", "Tap here to log\n into "+leaderboardType+".", "Tap here to log into Facebook.\n\nLogging in with Facebook lets you access\nthis friends-only high score chart.\n(BlastBall never posts or spams)", "Next", "Buy", "Nah, I'm good", "BlastBall GO contains only the\nbare basics of the BlastBall series.\n\nThe master game, called BlastBall MAX,\nhas "+leaderboardType+" and Facebook Friends\ncharts, as well as amazing power-ups,\ntons of missions and a 25 turn maximum."},
		new string[]{"OK", "Speel", "Verder", "Terug", "Ja", "Nee", "Audio", "Taal", leaderboardType, "Muziek staat Aan", "Muziek staat Af", "Geluid staat Aan", "Geluid staat Af", "Facebook Login", "Facebook Logout", "Sla Tutorial over", "Speel Tutorial opnieuw", "Tik hier om in te\nloggen bij "+leaderboardType+".", "Tik hier om in te loggen bij Facebook.\n\nHierdoor kan je de high scores van vrienden\nbekijken en Bursts met mekaar delen.\n(BlastBall post of spamt nooit)", "Volgende", "Koop", "Nah, niet nu.", "BlastBall GO bevat alleen de basis\nvan de BlastBall reeks.\n\nHet hoofdspel, BlastBall MAX,\nheeft "+leaderboardType+" en Facebook \nscoretabellen, leuke power-ups,\n90 missies en 25 beurten per game."},
		new string[]{"OK", "Los", "Weiter", "Zurück", "Ja", "Nein", "Audio", "Sprache", leaderboardType, "Musik ist An", "Musik ist Aus", "Sound ist An", "Sound ist Aus", "Facebook Login", "Facebook Logout", "Tutorial überspringen", "Tutorial zurücksetzen", "Hier tippen, um ins\n"+leaderboardType+" einzuloggen.", "Hier tippen, um bei Facebook einzuloggen.\n\nDurch den Facebook-Login kannst du die\nHighscore-Liste deiner Freunde sehen\n(BlastBall postet keinerlei Spam)", "Weiter", "Kaufen", "Nein, ich brauch nix", "BlastBall GO enthält nur die bloßen\nGrundelemente der BlastBall Serie.\n\nDas Master-Spiel BlastBall MAX verfügt über\n"+leaderboardType+" und Facebook-Freund-Charts,\nsowie erstaunliche Power-ups,\njede Menge Missionen und\nein Maximum von 25 Runden."},
		new string[]{"OK", "Ir", "Continuar", "Volver", "Sí", "No", "Audio", "Idioma", leaderboardType, "Música Encendida", "Música Apagada", "Sonido Encendido", "Sonido Apagado", "Iniciar sesión Facebook", "Cerrar sesión Facebook", "Omitir tutorial", "Reiniciar tutorial", "Toca aquí para iniciar\nsesión en "+leaderboardType+".", "Toca aquí para iniciar sesión en Facebook.\n\nIniciar sesión en Facebook permite acceder a\nla tabla de puntuaciones de sólo amigos.\n(BlastBall jamás publica\nni envía correos basura)", "Siguiente", "Comprar", "No, gracias", "BlastBall GO contiene solo lo\nbásico de la serie BlastBall.\n\nEl juego principal, llamado BlastBall MAX,\ntiene gráficas de Amigos de Facebook\ny del "+leaderboardType+", así como maravillosos\npoderes, toneladas de misiones\ny un máximo de 25 turnos."},
	};
	/// <summary>
	/// Menu captions, reached as StringType.MenuLabels; each row has 14 entries. GetText with index
	/// 14 or more returns an empty string instead of throwing. Any new caption has to be added at
	/// the same position in all four rows to keep positions aligned.
	/// </summary>
	static readonly string[][] menuLabels = {
		new string[]{"Loading...", "Local Player", "Balls placed", "Rows blasted", "Claim it", "GOT IT", "1 day", "2 days", "1 TURN", "2 TURNS", "Tier 1", "All done", "Completed", "No Free 2 Play you say\nCount me in!"},
		new string[]{"Laden...", "Lokale Speler", "Ballen geplaatst", "Rijen gemaakt", "Neem hem", "HEBBES", "1 dag", "2 dag", "1 BEURT", "2 BEURTEN", "Groep 1", "Volbracht", "Voltooid", "Geen Free 2 Play?\nIk doe mee!"},
		new string[]{"Laden...", "Lokaler Spieler", "Bälle platziert", "Reihen sprengen", "Einfordern", "GOT IT", "1 Tag", "2 Tage", "1 ZUG", "2 ZÜGE", "Stufe 1", "Fertig", "Fertiggestellt", "Kein Free-to-play-Inhalte?\nIch möchte es kaufen!"},
		new string[]{"Cargando...", "Jugador local", "Bolas colocadas", "Filas explotadas", "Reclamar", "GOT IT", "1 día", "2 días", "1 TORNO", "2 TORNOS", "Nivel 1", "Todo Hecho", "Terminado", "¿Sin Free-to-play contenido?\nQuiero comprar!"},
	};
	/// <summary>
	/// Titles for the picture tips, four per language. Line breaks are written into each string, so
	/// every translation sets its own wrapping. Nothing in this class wraps or pads text.
	/// </summary>
	static readonly string[][] imageTipTitles = {
		new string[]{"Blast longer rows to\nscore more points!\n", "Blast rows of 5\nballs or more in\nevery direction\n", "Power squares\ngive extra\npoints per turn!", "Blast specials to\nscore more points!"},
		new string[]{"Maak langere rijen\nvoor meer punten!\n", "Maak rijen in alle\nrichtingen", "Power squares\nleveren extra punten\nop per beurt!", "Maak rijen met\nspeciale ballen\nvoor meer punten!\n"},
		new string[]{"Sprenge längere\nReihen für mehr\nPunkte!\n\n", "Sprenge Reihen von\n5 oder mehr Bällen\nin jede richtung.\n", "Power-Quadrate\ngeben mehr\nExtrapunkte pro Zug!", "Sprenge Spezialbälle\nfür mehr Punkte!"},
		new string[]{"Explota filas más\nlargas para obtener\nmás puntos.\n\n", "Explota filas de 5\nbolas o más en todas\nlas direcciones\n", "Los cuadrados\npotentes dan puntos\nextras en cada turno.", "Explota las bolas\nespeciales para\nobtener más puntos.\n"},
	};
	/// <summary>
	/// Captions for the picture tips, 13 per language. Some use rich-text tags such as &lt;b&gt;
	/// and &lt;size=75&gt;, which GetText returns unchanged; whatever displays them must understand
	/// those tags. The point figures in these strings are fixed text and are not computed by any
	/// code in this class.
	/// </summary>
	static readonly string[][] imageTipMessages = {
		new string[]{"Press (i) on any screen for help", 
			"5 balls = <b>50 Points</b>", 
			"6 balls = <b>96 Points</b>", 
			"7 balls = <b>196 Points</b>", 
			"8 balls = <b>400 Points</b>", 
			"horizontal", 
			"diagonal", 
			"vertical", 
			"6 balls = <b>96 Points</b>", 
			"4 + 2 special balls = <b>384 Points</b>",
			"1 + 5 special balls = <b>2576 Points</b>", 
			"4 normal balls\n<size=75><b>Power square</b></size>\n30 points/turn", 
			"4 special balls\n<size=75><b>Mega square</b></size>\n300 points/turn",
		},
		new string[]{"Druk (i) voor uitleg over het huidige scherm", 
			"5 ballen = <b>50 Punten</b>",
			"6 ballen = <b>96 Punten</b>", 
			"7 ballen = <b>196 Punten</b>", 
			"8 ballen = <b>400 Punten</b>", 
			"horizontaal", "diagonaal", 
			"verticaal", 
			"6 ballen = <b>96 Points</b>", 
			"4 + 2 special ballen = <b>384 Punten</b>",
			"1 + 5 special ballen = <b>2576 Punten</b>", 
			"4 normal ballen\n<size=75><b>Power square</b></size>\n30 punten/beurt", 
			"4 special ballen\n<size=75><b>Mega square</b></size>\n300 punten/beurt",
		},
		new string[]{
			"Du kannst jederzeit auf (i) tippen, um die Hilfe aufzurufen", 
			"5 Bälle = <b>50 Punkte</b>", 
			"6 Bälle = <b>96 Punkte</b>", 
			"7 Bälle = <b>196 Punkte</b>",
			"8 Bälle = <b>400 Punkte</b>", 
			"horizontal", 
			"diagonal", 
			"vertikal", 
			"6 Bälle = <b>96 Punkte</b>", 
			"4 + 2 Spezialbälle = <b>384 Punkte</b>",
			"1 + 5 Spezialbälle = <b>2576 Punkte</b>", 
			"4 normale Bälle\n<size=75><b>Power-Quadrat</b></size>\n30 Punkte/runde", 
			"4 Spezialbälle\n<size=75><b>Mega-Quadrat</b></size>\n300 Punkte/runde",
		},
		new string[]{
			"Pulsa (i) en la pantalla para ver la ayuda", 
			"5 bolas = <b>50 puntos</b>", 
			"6 bolas = <b>96 puntos</b>", 
			"7 bolas = <b>196 puntos</b>", 
			"8 bolas = <b>400 puntos</b>", 
			"horizontal", 
			"diagonal", 
			"vertical", 
			"6 bolas = <b>96 puntos</b>",
			"4 + 2 bolas especiales = <b>384 puntos</b>",
			"1 + 5 bolas especiales = <b>2576 puntos</b>", 
			"4 bolas normales\n<size=75><b>Cuadrado Potente</b></size>\n30 puntos/turno", 
			"4 bolas especiales\n<size=75><b>Mega Cuadrado</b></size>\n300 puntos/turno",
		},
	};
	/// <summary>
	/// Overlay titles, indexed by the same overlay number as overlayMessages and overlayButtons;
	/// each row has 26 entries. Empty strings hold the place of overlays that have no title. This
	/// keeps an overlay number on the same slot in every language: slot 22 is "Quit game" in
	/// English and "Spiel beenden" in German.
	/// </summary>
	static readonly string[][] overlayTitles = {
		new string[]{"", 
			"Welcome to\nBlastball!", 
			"Good job!\n", 
			"Congratulations!", 
			"Boosts tutorial", 
			"Replay game tutorial", 
			"Skip game tutorial",
			"", "", "", "", "", "", "", "", 
			"Balance\n\n", 
			"", 
			"Professor B's Tip",
			"Daily Boost Bonus",
			"",
			"Hey coin hoarder!",
			"\n\n\n\n\nBrainpower\nalmost depleted!",
			"Quit game",
			"Important!",
			"",
			"",
		},
		new string[]{"", 
			"Welkom bij\nBlastball!", 
			"Mooi zo\n", 
			"Proficiat!", 
			"Boosts tutorial", 
			"Speel game\ntutorial opnieuw", 
			"Sla game\ntutorial over",
			"", "", "", "", "", "", "", "", 
			"Munten\n\n", 
			"", 
			"Tip",
			"Dagelijkse\nBoost Bonus\n",
			"",
			"Hey spaarder!",
			"\n\n\n\n\nBrainpower\nbijna leeg!",
			"Einde spel",
			"Belangrijk!",
			"",
			"",
		},
		new string[]{"", 
			"Willkommen bei\nBlastBall!", 
			"Gut gemacht!\n", 
			"Gratulation!", 
			"Booster-Tutorial", 
			"Tutorial erneut spielen", 
			"Tutorial überspringen",
			"", "", "", "", "", "", "", "", "",
			"", 
			"Tipp von\nProfessor B.\n",
			"Täglicher\nBooster-Bonus\n",
			"", "", "", 
			"Spiel beenden",
			"",
			"",
			"",
		},
		new string[]{"", 
			"Bienvenido a\nBlastball", 
			"Buen trabajo.\n", 
			"Felicidades.", 
			"Tutorial de\nPotenciadores", 
			"Reproducir tutorial", 
			"Omitir tutorial",
			"", "", "", "", "", "", "", "", "",
			"",
			"Consejo del\nProfesor B.\n",
			"Bono del\npotenciador diario\n",
			"", "", "",
			"Salir del juego",
			"",
			"",
			"",
		},
	};
	/// <summary>
	/// Overlay body texts, indexed like overlayTitles, with 26 entries per row. Many messages begin
	/// or end with runs of "\n". Those runs are part of the string and add blank lines to the text
	/// block, so trimming them moves the visible words.
	/// </summary>
	static readonly string[][] overlayMessages = {
		new string[]{"", 
			"Blastball is a 'five in a row'\ngame with a twist.\n\nIn two easy steps, we'll\nshow you the ropes.\n\n",
			"Ready to learn\nabout special balls?\n\nBlasting a row will remove\nthe outer balls of that row.\nThe balls in the center will\nturn into special balls of\nthe opposite color.\n\n\n\n",
			"You've mastered all\nBlastball mechanics.\n\nJust remember:\nDon't stress if you can't\nblast a row every turn.\nBuilding a great set-up of balls\nis what it's all about.\n\n\n",
			"You'll unlock a new boost\nevery consecutive day you play.\n\nUse them to get higher scores\nand to complete missions.\n",
			"The next game will start\nthe tutorial again.\n\nAre you sure?",
			"Are you sure?",
			"", "", "", 
			"\n\n\n\n\n\n\n\n\nWORST.PLAYER.EVER.\nSERIOUSLY.WTF.", 
			"", "", "",
			"WORST.PLAYER.EVER.\nSERIOUSLY.WTF.",
			"", "", "", "", "",
			"You’ve got enough coins to\nbuy the XBoost.\nBoosts only have to be bought\nonce and lead to higher\nscores every game.\n\nBuy it now and start using it?",
			"\n\n\n\nYou can fill up your Brainpower\nby completing missions,\nor just taking a 1 hour break.\n\nUnlimited charges can be\nbought in the Coin Store.",
			"Are you sure\nyou want to quit?",
			"Every game you play\ndepletes one charge of\nyour brainpower battery.\n\n\n\n\nYou earn charges by\ncompleting Missions or\ntaking a 20 minute break.",
			"BlastBall GO is only\nthe bare basics of BlastBall.\n\nThe full game is called\nBlastBall MAX and has\namazing power-ups,\nchallenging missions\nand 25 turns per game.\n\n\n\n",
			"And we didn't ruin it with\nFree 2 Play shenanigans\nor irritating advertisement.\n\nWhy not treat yourself, spend\nsome coin and buy the best\nnew puzzle game on mobile?\n\n\n\n",
		},
		new string[]{"", 
			"Blastball is een game van\n vijf op een rij, maar\nmet een twist.\n\nIn twee simpele stappen\nleer je het spel.\n\n",
			"Klaar om de speciale\nballen te leren kennen?\nAls een rij ontploft,\nverdwijnen de buitenste\nballen van die rij.\nDe ballen in het midden\nveranderen dan in speciale\nballen van de andere kleur.\n\n\n\n",
			"Je kent nu alle\nBlastball regels.\n\nBelangrijk:\nJe hoeft niet elke beurt\neen rij te doen ontploffen.\nOpbouwen naar een hoogtepunt\nlevert de hoogste score op.\n\n\n",
			"Voor een spel begint,\nkan je zes boosts en bursts\nkiezen om je te helpen.\n\nTik op een Boost of Burst\ntom een uitleg te zien.\n\n\n",
			"Het volgende spel zal\nde tutorial opnieuw doen\nbeginnen. Ben je zeker?",
			"Ben je zeker?",
			"", "", "",
			"\n\n\n\n\n\n\n\n\nSLECHTSTE.SPELER.OOIT.\nSERIEUS.WTF.", 
			"", "", "",
			"SLECHTSTE.SPELER.OOIT.\nSERIEUS.WTF.",
			"", "", "", "", "",
			"Je hebt genoeg munten om\nde XBoost te kopen.\nJe hoeft die power-up maar\neen keer te kopen en hij levert\nje elk spel meer punten op.\n\nNu kopen en meteen gebruiken?",
			"\n\n\n\nJe vult de Brainpower batterij\ndoor missies te doen,\nof door een uur te wachten.\n\nEen eindeloze batterij\nkoop je in de Coin Store.",
			"Ben je zeker\ndat je wil stoppen?",
			"Elk gespeeld spel\nledigd een lading van\nje brainpower batterij.\n\n\n\n\nJe vult ze opnieuw op\ndoor missies te volbrengen\nof 20 min. te pauseren.",
			"BlastBall GO bevat alleen \nde basis van BlastBall.\n\nHet volledige game noemt\nBlastBall MAX en heeft\n10 leuke power-ups, \nuitdagende missies \nen 25 beurten per game.\n\n\n\n",
			"Het spel bevat ook geen\nFree 2 Play toestanden\nof irritante reclame.\n\nDus verwen jezelf, geef wat\ngeld uit en speel het beste \npuzzel-game op de markt.\n\n\n\n",
		},
		new string[]{"", 
			"BlastBall ist ein 'fünf in einer Reihe'\n'-Spiel der etwas anderen Art.\n\n'In zwei einfachen Schritten\n zeigen wir dir, wie es funktioniert.\n\n",
			"Bereit, die Spezialbälle\nkennenzulernen?\n\nWenn du eine Reihe sprengst,\nwerden die äußeren Bälle dieser Reihe\nentfernt. Die Bälle im Zentrum\nwerden zu Spezialbällen der\ngegensätzlichen Farbe.\n\n\n\n",
			"Du beherrscht jetzt alle\nMechaniken von BlastBall.\n\nDenk daran:\nKeine panik, wenn du nicht jede\nRunde eine Reihe sprengen kannst.\nEs geht nur darum, ein tolles\nRepertoire an Bällen aufzubauen.\n\n\n",
			"Wenn du spielst, schaltest du am\nnächsten Tag immer einen neuen\nBooster frei. Benutze sie, um einen\nhöheren Highscore zu erreichen\nund Missionen abzuschließen.\n",
			"Das nächste Spiel startet\nerneut das Tutorial.\n\nBist du sicher?",
			"Bist du sicher?",
			"", "", "", "", "", "", "", "", "", "", "", "", "", "", "",
			"Willst du das Spiel\nwirklich verlassen?",
			"",
			"BlastBall GO besteht lediglich\naus denn Grundelementen\nder BlastBall Serie.\n\nDie Vollversion des Spiels heißt\nBlastBall MAX und verfügt über\nfantastische Power-ups,\nanspruchsvolle Missionen\nund 25 Runden pro Spiel.\n\n\n\n",
			"Dabei haben wir das Spiel nicht\nmit Free 2 Play-Spielereien\noder irritierenden\nWerbungen ruiniert.\n\nGönn dir einfach ein paar Münzen\nund kauf dir das beste neue\nPuzzle-Spiel für Mobilgeräte?\n\n\n\n",
		},
		new string[]{"", 
			"Blastball es un juego de\n'cinco en raya' con un giro.\n\nTe enseñaremos cómo jugar\nen un santiamén.\n\n",
			"¿Listo para aprender sobre\nlas bolas especiales?\n\nLa explosión de una fila eliminará\nlas bolas exteriores de esa fila.\n Las bolas en el centro se\nvolverán bolas especiales\ndel color contrario.\n\n\n\n",
			"Has dominado toda la\nmecánica de Blastball.\n\nRecuerda:\n No te angusties si no puedes\nexplotar una fila en cada turno.\nDe lo que se trata es construir\n un buen conjunto de bolas.\n\n\n",
			"Desbloquearás un nuevo\npotenciador cada día consecutivo\nque juegues. Utilízalos\npara conseguir puntuaciones\nmás altas y realizar misiones.\n",
			"El siguiente juego\nvolverá a iniciar el tutorial.\n\n¿Seguro?",
			"¿Seguro?",
			"", "", "", "", "", "", "", "", "", "", "", "", "", "", "",
			"¿Seguro que\ndeseas salir?",
			"",
			"BlastBall GO es solo la\nversión básica de BlastBall.\n\nEl juego completo se llama\nBlastBall MAX y tiene\nmaravillosos poderes,\nmisiones desafiantes\ny 25 turnos por juego.\n\n\n\n",
			"Y no lo arruinamos con\ntrucos de Free 2 Play\no molestos anuncios.\n\n¿Por qué no darse el\ngusto, invertir un poco\ny comprar el mejor juego\nnuevo para celulares?\n\n\n\n",
		},
	};
	/// <summary>
	/// One row per overlay number, 26 rows of two columns. Each cell holds a position in
	/// buttonLabels, or -1 for no button in that slot; GetButtonText turns a cell into a caption.
	/// Row 5 is {4, 5}, which gives "Yes" and "No" in English and "Ja" and "Nee" in Dutch. Row 0 is
	/// {-1, -1}, which gives null for both slots. These numbers do not depend on language, so they
	/// stay valid only while every buttonLabels row keeps the same order.
	/// </summary>
	static readonly int [,] overlayButtons = {
		{-1, -1},
		{1, -1},
		{2, -1},
		{2, -1},
		{2, -1},
		{4, 5},
		{4, 5},
		{2, -1},
		{2, -1},
		{2, 1},
		{2, -1},
		{2, -1},
		{2, -1},
		{2, 1},
		{2, -1},
		{3, -1},
		{3, -1},
		{1, -1},
		{-1, -1},
		{-1, -1},
		{0,5}, // 20 buy
		{1,-1},
		{4,5},
		{2,-1},
		{19,-1}, // 24 unlock
		{20,-1}, // 25 Not Now
	};
	/// <summary>
	/// Tip texts, ten per language. They are not listed in stringList and have no StringType, so
	/// the only way to read them is GetTip. That path registers no label, so a shown tip is not
	/// refreshed by a language change.
	/// </summary>
	static readonly string[][] tipMessages = {
		new string[]{ 
			"You don't need to make a\nrow every turn.\nBuilding towards longer\nrows is a good strategy.\n", 
			"Skipped through the tutorial?\nYou can re-activate it\nin the options menu.\n",
			"Try not to use the\nspecial balls, but blast\nthem in a row.\nYou'll earn more points.\n",
			"Like BlastBall and want\nto show your skills?\n\nNext time you see a\nfriend using his iOS device,\nwhy not promote our game?\n\n",
			"Need some training?\nThe BlastBall Missions\nwill teach you\nall gameplay mechanics.\n",
			"If you press pause\nduring play, you can review\nthe current Missions.\n",
			"Don't start making rows\nin your first few turns,\nbut start planting balls to\ncreate longer rows and\ncombo's later in the game.\n",
			"Putting four identical\nballs on one square\ncreates a Power Square.\nPower Squares yield\npoints every turn.\n",
			"Ever made a row\nof 5 special balls?\n",
			"Having trouble completing\na \"score X or higher\" mission?\nTry using boosts\nto reach your goal.\n",
		},
		new string[]{ 
			"Je hoeft niet elke beurt\neen rij te maken. Opbouwen\nnaar langere rijen is een\ngoede tactiek.\n", 
			"De tutorial overgeslagen?\nJe kan die opnieuw spelen\nvia het opties menu.\n",
			"Probeer de speciale ballen\nniet te gebruiken, maar neem\nze mee in een rij. Je zal meer\npunten verdienen.\n",
			"Vind je BlastBall leuk en wil\nje uitpakken met je score?\n\nWaarom ons game niet\npromoten als een vriend zijn\niOS toestel bovenhaalt?\n\n",
			"Wat training nodig?\nDe BlastBall Missies\nleren je alle trucjes.\n",
			"Als je het spel pauzeert,\nkan je de huidige Missies\nbekijken.\n",
			"Maak niet meteen rijen in je\neerste beurten, maar zet ballen\nom langere rijen en combo’s\nte maken verderop in het spel.\n",
			"Vier identieke ballen op\neen vierkant vormen een\nPower Square. Hiermee verdien\nje elke beurt punten.\n",
			"Ooit al een rij van\nvijf speciale ballen gemaakt?\n",
			"Moeite met een\n\"score X of hogere\" missie?\nProbeer eens wat Bursts te\nkopen om je doel te bereiken.\n",
		},
		new string[]{ 
			"Du musst nicht in jedem\nZug eine Reihe bilden.\nAuf längere Reihen\nhinzuarbeiten ist eine\ngute Strategie.\n", 
			"Hast du das\nTutorial überspringen?\nDu kannst es im\nOptionsmenü reaktivieren.\n",
			"Versuche, die Spezialbälle\nnicht zu verwenden, sondern\nmit einer Reihe zu sprengen.\nSo erhältst du mehr Punkte.\n",
			"Dir gefällt BlastBall und du\nwillst dein können zeigen?\n\nWenn du das nächste mal einen\nFreund mit seinem iOS-Gerät\nsiehst, kannst du ihm ja unser\nSpiel empfehlen!\n\n",
			"Du brauchst Übung?\nDie BlastBall-missionen\nbringen alle\nSpielmechanik bei.\n",
			"Wenn du während des spielens\nauf Pause tippst, wird dir\ndie aktuellen Missionen angezeigt.\n",
			"Bilde nicht sofort in deinen\nersten Zügen Reihen,\nsondern platziere Bälle,\num später im Spiel längere Reihen\nund Combos zu bilden.\n",
			"Vier identische bälle\nin einem Quadrat bilden\nein Power-Quadrat.\nPower-Quadrate geben\njeden Zug Punkte.\n",
			"Schon mal eine reihe aus\n5 spezialbällen gebildet?\n",
			"Du hast Schwierigkeiten,\neine „Erziele X Punkte oder\nmehr“-Mission zu schaffen?\nVersuche, dein Ziel mit\nBoostern zu erreichen.\n",
		},
		new string[]{ 
			"No necesitas crear una\nfila en cada turno.\nLa estrategia buena es trabajar\npara tener filas más largas.\n", 
			"¿Te saltaste el tutorial?\nLo puedes reactivar\nen el menú opciones.\n",
			"Intenta no utilizar las\nbolas especiales, pero\nexplótalas en la fila.\nAsí ganarás más puntos.\n",
			"¿Te gusta Blastball y deseas\npresumir de tus habilidades?\n\nLa próxima vez que uno de tus\namigos esté con su dispositivo\niOS, háblale de nuestro juego.\n\n",
			"¿Necesitas practicar?\nLas Misiones Blastball\nte enseñarán la\nmecánica del juego.\n",
			"Si pulsas pausa durante\nel juego, podrás revisar\nlas Misiones actuales\n",
			"No construyas filas en\ntus primeros turnos, mejor\nempieza a plantar bolas\npara crear filas más largas\ny combinaciones más\nadelante en el juego.\n\n",
			"Si pones cuatro bolas idénticas\nen un cuadrado creas\nun Cuadrado Potente.\nLos Cuadrados-Potentes te\ndan puntos en cada turno.\n",
			"¿Alguna vez has creado una\nfila de 5 bolas especiales?\n",
			"¿Tienes problemas para\nalcanzar una misión \n\"Obtén X puntos o más\"?\nIntenta utilizar los\npotenciadores para lograr\ntu objetivo.\n\n",
		},
	};
	/// <summary>
	/// Tip pools: each inner array is one category and lists positions in tipMessages. Positions 2
	/// and 3 appear in all three pools, while 8 and 9 appear only in category 2. Every listed
	/// position is below 10, the length of each tipMessages row. Adding a position here therefore
	/// also needs a matching entry in all four tipMessages rows.
	/// </summary>
	static readonly int[][] tips = {
		new int[] {0,1,2,3},
		new int[] {2,3,4,5,6,7},
		new int[] {2,3,4,6,8,9},
	};
	
	/// <summary>
	/// Tutorial step texts, 35 per language. Empty strings hold the place of steps without a
	/// message, so a step number selects the same slot in every language. At index 33 and 34,
	/// German and Spanish are empty, while English and Dutch have text at index 33. Such a step
	/// still resolves without error but shows nothing in those languages.
	/// </summary>
	static readonly string[][] tutorialMessages = {
		new string[]{ 
			"",
			"",
			"Drag the ball below\nto the blinking area.",
			"Each time you drag a ball,\nyou must also slide a square.",
			"You don't have to blast a row\nevery turn. Now just drag\nanother ball into the game.",
			"Squares can push each other.\nSlide the entire bottom row\nto the right.",
			"As more balls get placed,\nmore options will be created.\nDrag another ball.",
			"Moving the squares also lets\nyou create a set-up for a row.\nSlide a square.",
			"It's up to you now!\nRemember, it's OK to just place\nballs and start building towards rows.\nDrag another ball.", 
			"As more balls get placed,\nmore options will be created.\nDrag another ball.",
			"Moving the squares also lets\nyou create a set-up for a row.\nSlide a square.",
			"Drag a ball.\nRemember, your goal\nis to blast rows of five balls.",
			"Slide a square.\nRemember, your goal\nis to blast rows of five balls.",
			"You can't slide a square\nback the next turn.",
			"You can only change\nthe color of a regular ball.",
			"Boom!\nGo on, drag another ball.",
			"Boom!\nGo on, slide another square.",
			"Yeah! Now\ndrag another ball.", 
			"Yeah! Now\nslide another square.",
			"You got it!\nNow drag another ball.", 
			"You got it!\nNow slide another square.", 
			"",
			"",
			"",
			"Blast a row and special balls\nappear in the center of the row.\nThese balls have an ability.\nBlast a row and see what happens.",
			"Use a special yellow ball to\nrotate any square.\nTap the special to use it, then\npress and rotate the regular ball.",
			"Use a special purple ball to change\nthe color of any regular ball.\nTap the special to use it, then\ntap the regular ball.",
			"Use this special ball\nand rotate the square to\nblast a row.",
			"Last one!\nFirst, slide the square.",
			"Now tap the special purple\nand change the color of the\nregular ball to blast\nthe final tutorial row.",
			"",
			"This is a screw.\nIt will make the square you place it on unmovable.\nBlast the screw in a row to free the square.",
			"This is a bomb.\nBlast it in a row before its timer runs out.\nIf you don't, it's game over.",
			"Pressing the icon again lets you buy a second Defuse bust.\nYou can also send a gift to a friend, and get the\nsecond Defuse burst for FREE. Try it!",
			"",
		},
		new string[]{ 
			"",
			"",
			"Sleep de bal hieronder\nnaar het blinkend deel\nvan het bord.",
			"Nadat je een bal hebt geplaatst,\nmoet je telkens\neen vierkant verslepen.",
			"Je hoeft niet elke beurt\neen rij te maken.\nSleep nu gewoon een\nbal in het spel.",
			"Vierkanten kunnen mekaar duwen.\nSchuif de hele onderste\nrij naar rechts.",
			"Hoe meer ballen je plaatst,\nhoe meer opties er komen.\nSleep nog een bal in het spel.",
			"Als je een vierkant verschuift,\nkan je ook een rij voorbereiden.\nVerschuif een vierkant.",
			"Nu is het aan jou!\nOnthoud dat je kan opbouwen\nnaar rijen door ballen te plaatsen.\nSleep nog een bal in het spel.", 
			"Hoe meer ballen je plaatst,\nhoe meer opties er komen.\nSleep nog een bal in het spel.",
			"Als je een vierkant verschuift,\nkan je ook een rij voorbereiden.\nVerschuif een vierkant.",
			"Sleep een bal in het spel.\nJe doel is om rijtjes\nvan 5 ballen te maken.",
			"Verschuif een vierkant.\nJe doel is om rijtjes\nvan 5 ballen te maken.",
			"Je kan een vierkant niet terug\nschuiven in de volgende beurt.",
			"Je kan enkel de kleur\nvan een normale bal veranderen.",
			"Boom!\nBlijven gaan,\nsleep nog een bal in het spel.",
			"Boom!\nBlijven gaan,\nverschuif nog een vierkant.",
			"Yeah! Nu sleep nog\neen bal in het spel.", 
			"Yeah! Nu verschuif nog\neen vierkant.",
			"On a roll!\nNu sleep nog een bal in het spel.", 
			"On a roll!\nNu verschuif nog een vierkant.", 
			"",
			"",
			"",
			"Maak een rij en speciale ballen\nzullen verschijnen in het midden\nvan die rij. Deze hebben speciale\neigenschappen. Laten we kijken\nwat er gebeurt.",
			"Gebruik een speciale gele bal om\neen vierkant rond te draaien. Tik op\nde speciale bal om die te gebruiken,\nen hou dan de normale bal ingedrukt\nterwijl je de vierkant ronddraait.",
			"Gebruik een speciale paarse bal\nom de kleur van een normale bal\nte veranderen. Tik op de speciale\nbal om die te gebruiken,\nen tik dan op de gewone bal.",
			"Gebruik deze speciale bal\nen draai de vierkant rond\nom een rij te maken.",
			"Laatste keer!\nBegin met een vierkant\nte verschuiven.",
			"Gebruik nu de speciale paarse bal\nom de kleur van de normale\nbal te veranderen.\nDit is de laatste rij van de tutorial.",
			"",
			"Dit is een schroef.\nHet vak waar je deze plaats kan niet meer schuiven\ntot je de schroef in een rij wegknalt.",
			"Dit is een bom.\nMaak er een rij mee voor de timer op 0 komt te staan.\nAls dat niet lukt, eindigt het spel.",
			"Druk op het icoon om een tweede Defuse burst kopen.\nOf schenk een vriend een Super Start burst en je\nkrijgt de tweede Defuse GRATIS!",
			"",
		},
		new string[]{ 
			"",
			"",
			"Ziehe den Ball unter\nden blinkenden Bereich.",
			"Jedes mal, wenn du einen\nBall ziehst, musst du auch\nein Quadrat schieben.",
			"Du musst nicht mit jedem Zug\neine Reihe sprengen. Ziehe jetzt\neinfach einen weiteren Ball ins Spiel.",
			"Quadrate können sich gegenseitig\nschieben. Schiebe die gesamte\nuntere Reihe nach rechts.",
			"Je mehr Bälle im Spiel sind,\ndesto mehr Möglichkeiten ergeben\nsich. Ziehe einen weiteren Ball.",
			"Durch das bewegen der Quadrate\nkannst du außerdem eine Reihe\nvorbereiten. Schiebe ein Quadrat.",
			"Es liegt jetzt ganz bei dir!\nVergiss nicht, es ist vollkommen in\nOrdnung, erst mal nur Bälle zu\nplatzieren und Reihen zu bilden.", 
			"Je mehr Bälle im Spiel sind,\ndesto mehr Möglichkeiten ergeben\nsich. Ziehe einen weiteren Ball.",
			"Durch das bewegen der Quadrate\nkannst du außerdem eine Reihe vorbereiten.\nSchiebe ein quadrat.",
			"Ziehe einen Ball.\nDas ziel ist es, eine reihe\naus fünf bällen zu sprengen.",
			"Schiebe ein Quadrat.\nVergiss nicht, das Ziel ist es, eine\nReihe aus fünf Bällen zu sprengen.",
			"Ein Quadrat kann im nächsten\nZug nicht zurückgeschoben werden,\nwenn es bewegt wurde.",
			"Du kannst nur die Farbe von\nregulären Bällen ändern.",
			"Boom!\nWeiter, ziehe noch einen Ball.",
			"Boom!\nWeiter, noch ein Quadrat schieben.",
			"Super! Jetzt\nnoch einen Ball ziehen.", 
			"Super! Jetzt\nschiebe noch ein Quadrat.",
			"Du hast den bogen raus!\nJetzt ziehe noch einen Ball.", 
			"Du hast den bogen raus!\nJetzt schiebe noch ein Quadrat.", 
			"",
			"",
			"",
			"Wenn du eine Reihe sprengst, erscheinen\nSpezialbälle im Zentrum der Reihe.\nDiese Bälle haben bestimmte Fähigkeiten.\nSprenge so eine Reihe und sieh, was passiert.", 
			"Verwende einen gelben Spezialball,\num ein Quadrat zu drehen. Tippe auf\nden Spezialball, um ihn zu verwenden,\ndrücke und drehe dann den regulären Ball.",
			"Verwende einen violetten Spezialball, um die\nFarbe eines regulären Ball zu ändern. Tippe\nauf den Spezialball, um ihn zu verwenden\n und tippe dann auf den regulären Ball.",
			"Verwende diesen Spezialball\nund drehe das Quadrat,\num eine Reihe zu sprengen.",
			"Gleich geschafft!\nZuerst, schiebe das Quadrat.",
			"Tippe jetzt auf den violetten\nSpezialball und ändere die Farbe\ndes regulären Ball, um die letzte\nTutorial-Reihe zu sprengen.",
			"",
			"Das ist eine Schraube. Das Quadrat, auf dem du\nsie platzierst, lässt sich nicht mehr bewegen. Spreng die\nSchraube mit einer Reihe, um das Quadrat zu lösen.",
			"Das ist eine Bombe. Sprenge sie mit einer\n Reihe, bevor der Timer abläuft\n– sonst heißt es: Game Over.",
			"",
			"",
		},
		new string[]{ 
			"",
			"",
			"Arrastra la bola de abajo\nhasta la zona que parpadea.",
			"Cada vez que arrastras una bola,\ndebes deslizar un cuadrado también.",
			"No hace falta que explotes una\nfila en cada turno. Ahora arrastra\notra bola hasta el juego.",
			"Los cuadrados se pueden empujar\nentre sí. Empuja a la derecha\ntoda la fila de abajo.",
			"A medida que coloques más bolas,\nirás creando más opciones.\nArrastra otra bola.",
			"Cuando mueves los cuadrados\ntambién estas creando una fila.\nDesliza un cuadrado.",
			"Ahora todo está en tus manos.\nRecuerda, está BIEN colocar las\nbolas para empezar a construir filas.\nArrastra otra bola.",
			"A medida que coloques más bolas,\nirás creando más opciones.\nArrastra otra bola.",
			"Cuando mueves los cuadrados\ntambién estas creando una fila.\nDesliza un cuadrado.",
			"Arrastra una bola.\nRecuerda, tu objetivo es hacer\nexplotar filas de cinco bolas.",
			"Desliza un cuadrado.\nRecuerda, tu objetivo es hacer\nexplotar filas de cinco bolas.",
			"No puedes deslizar un cuadrado\na su antiguo sitio en el\nsiguiente turno.",
			"Sólo puedes cambiar el\ncolor de las bolas regulares.",
			"Pum. Adelante,\narrastra otra bola..",
			"Pum. Adelante,\ndesliza otro cuadrado.",
			"Bien. Adelante,\ndesliza otro cuadrado.",
			"Bien. Ahora,\ndesliza otro cuadrado.",
			"Ya lo tienes.\nAhora, arrastra otra bola.", 
			"Ya lo tienes.\nAhora, desliza otro cuadrado.",
			"",
			"",
			"",
			"Explota una fila y las bolas especiales\naparecerán en el centro de la fila.\nEstas bolas tendrán una habilidad.\nExplota una fila para ver qué sucede.",
			"Utiliza una bola amarilla especial\npara girar cualquier cuadrado.\nTócala para utilizarla, luego\npulsa y gira la bola regular.",
			"Utiliza una bola violeta especial\npara cambiar el color de cualquier\nbola regular. Tócala para utilizarla,\nluego pulsa la bola regular.",
			"Utiliza esta bola especial\ny gira el cuadrado para\nexplotar una fila.",
			"Ultimo.\nPrimero, desliza el cuadrado.", 
			"Ahora, toca la bola violeta\nespecial para cambiar el color de\nla bola regular y hacer explotar\nla última fila del tutorial.",
			"",
			"Este es un tornillo. Hará que el\ncuadrado que coloques no se pueda mover.\nExplota el tornillo en una fila para liberar el cuadrado.",
			"Esta es una bomba. Explótalo en una\nfila antes de que se agote el tiempo.\nSi no lo haces, se acaba el juego.",
			"",
			"",
		},
	};
	/// <summary>
	/// Help captions for one screen, four per language, reached as StringType.HelpText1. Like the
	/// other tables it is private, and all reads go through GetText.
	/// </summary>
	private static readonly string[][] helpText1 = {
		new string[]{"These are your power-ups. Tap to\nselect/deselect or see it's description.", "Menu", "Missions", "Play"},
		new string[]{"Dit zijn je power-ups. Tap ze om te\naan/uit te zetten en uitleg te zien.", "Menu", "Missies", "Spelen"},
		new string[]{"Dies sind deine Power-Ups.\nTippen, um die Beschreibung zu sehen.", "Menü", "Missionen", "Spielen"},
		new string[]{"Estos son tus potenciadores. Tócalos para\nactivar/desactivar o ver su descripción.", "Menú", "Misiones", "Jugar"},
	};
		
	/// <summary>
	/// Help captions for the in-game screen, six per language, reached as StringType.HelpText2. The
	/// &lt;b&gt; tags around the key term are stored in the string and returned as is.
	/// </summary>
	private static readonly string[][] helpText2 = {
		new string[]{"The <b>multiplier</b> rises\nif you keep blasting rows.\nKeep it up!", "The <b>Missions</b> screen.\nThe dots represent your\nmission status.", "Your <b>total score</b> this round.\nA high multiplier results\nin impressive high scores!", "The <b>ball bar</b> shows how\nmany balls you have left.\nUse them wisely!", "<b>Next ball</b> zone.\nTap & drag the next ball\ninto the playing field.", "Equip up to 6 <b>boosts</b>\nin the boost screen.\nTheir use is unlimited."},
		new string[]{"De <b>Multiplier</b> gaat omhoog\nals je rijen blijft maken.\nBlijven doorgaan!", "Het <b>Missie</b> scherm.\nDe stippen geven\nje status weer.", "Je <b>totale score</b> deze ronde.\nEen hoge Multiplier\nkan je helpen om hoge\nscores te behalen!", "De <b>ballenlijn</b> toont\nhoeveel ballen je nog hebt.\nDenk er goed over na!", "<b>Volgende bal</b> zone.\nSleep de volgende bal\nin het spel.", "Selecteer tot 6 <b>Boosts</b>\nin het Boost scherm.\nZe blijven steeds werken."},
		new string[]{"Der <b>Multiplikator</b> steigt,\n solange du Reihen sprengst.\nImmer dranbleiben!", "Der <b>Missionsbildschirm.</b>\nDie Punkte repräsentieren\ndeinen Missionsstatus.", "Deine <b>Gesamtpunktzahl</b> in\ndieser Runde. Ein hoher\nMultiplikator führt zu\nbeeindruckenden Highscores!", "Der <b>Ball-Balken</b> zeigt an, wie\nviele Bälle dir noch bleiben.\nNutze sie sinnvoll!", "Bereich für den <b>nächsten Ball</b>\nTippe und ziehe den nächsten\nball ins Spielfeld.", "Aktiviere bis zu 6 <b>Booster</b>\nin der Booster-Liste.\nDu kannst sie beliebig\noft benutzen."},
		new string[]{"El <b>multiplicador</b> aumenta\na medida que explotas filas.\nSigue así.", "La pantalla <b>Misiones</b>.\n Los puntos representan\nel estado de tu misión.", "Tu <b>puntuación total</b> en esta\nronda. Un multiplicador\nelevado produce unas puntuaciones\naltas impresionantes.", "La <b>barra de bolas</b> muestra\ncuántas bolas te quedan.\nUtiliza el tiempo\ncon sabiduría.", "Zona de la <b>próxima bola</b>.\nToca y arrastra la siguiente\nbola hasta el\ncampo de juego.", "Puedes tener hasta 6\n<b>potenciadores</b> en la\npantalla Potenciadores.\nSu uso es ilimitado."},
	};
	/// <summary>
	/// Help captions for the score screen, six per language. Entry 2 in each row embeds
	/// leaderboardType. That concatenation runs once during static initialization, and the result
	/// is stored in this readonly table.
	/// </summary>
	static readonly string[][] helpText3 = {
		new string[]{"Score", "% of Mission\ntier completed", "Connect to Facebook or\n"+leaderboardType+" to compare\nscores and missions.", "Return to\nMain menu", "Continue to\nBoost screen", "Your highscores"},
		new string[]{"Score", "% van Missie-\ngroep behaald", "Verbind met Facebook of\n"+leaderboardType+" om scores\nen missies te vergelijken.", "Terug naar\nhet Menu", "Ga naar het\nBoost scherm", "Your highscores"},
		new string[]{"Punktzahl", "% der Missionsstufe\nabgeschlossen", "Mit Facebook & "+leaderboardType+"\nverbinden und Highscores oder\n Missionen vergleichen.", "Zurück zum\nHauptmenü", "Weiter zur\nBooster-Liste", "Deine Highscores"},
		new string[]{"Puntuación", "% del nivel de la\nmisión realizado", "Conéctate a Facebook o\n"+leaderboardType+" para comparar\npuntuaciones y misiones.", "Volver al menú\nPrincipal", "Continuar a\npantalla\nPotenciadores", "Tus puntajes más altos"},
	};
	/// <summary>
	/// Boost names, ten per language, reached as StringType.Boosts. Positions line up with
	/// boostDescriptions, so one index gives both a boost's name and its description. A few German
	/// and Spanish names start with tags such as &lt;f1&gt; or &lt;f2&gt;, which GetText passes
	/// through unchanged.
	/// </summary>
	static readonly string[][] boostTitles = {
		new string[]{"Unscrew", "Super Finish", "Bomb Defuse", "Rewind", "Super Start", "10% Extra Score", "Extra Balls", "Multiplier Maximiser", "+1 Multiplier Cooldown", "x6 Multiplier"},
		new string[]{"Ontschroef", "Super Finish", "Bom Defuse", "Rewind", "Super Start", "10% Hogere Score", "Extra Ballen", "Maximale Multiplier", "+1 Multiplier Cooldown", "x6 Multiplier"},
		new string[]{"Losschrauben", "Super-Abschluss", "Bombe entschärfen", "Wiederholen", "Super-Start", "10% Bonuspunkte", "Extrabälle", "Multiplikator-Maximum", "<f1>+1 Multiplikator-Abklingzeit", "6x Multiplikator"},
		new string[]{"Destornillar", "Súper final", "Desactivación de bomba", "Rebobinar", "Súper comienzo", "10% puntuación extra", "Bolas extras", "<f2>Maximizador del multiplicador", "<f2>Enfriamiento del multiplicador +1", "6x Multiplicador"},
	};
	/// <summary>
	/// Boost descriptions, ten per language, in the same order as boostTitles. An index that is
	/// valid for one table is valid for the other.
	/// </summary>
	static readonly string[][] boostDescriptions = {
		new string[]{"Lets you unscrew\n a screw ball.", "Special balls get blasted after\ngame over, adding to your final score.", "Lets you defuse a bomb.", "Undo your last move.", "Your game starts with\none special of each color.", "Your score will be 10% higher", "Increases the amount\n of balls by 10.", "Blasting a row with 8 balls\nmaximizes your multipler.", "It takes two turns before\nthe multiplier downgrades.", "One more tier of multiplier\nbecomes available."},
		new string[]{"Hiermee kan je een schroefbal\nontschroeven.", "Alle speciale ballen ontploffen nadat het\nspel eindigt, en geven extra score.", "Hiermee kan je een bom\nonschadelijk maken.", "Keer een beurt terug.", "Het spel begint met een speciale bal\nvan elke kleur.", "Krijg 10% extra punten bij je score.", "Verhoogt het aantal ballen met 10.", "Een rij van 8 ballen maken zet de\nMultiplier meteen op zijn maximum.", "Het duurt twee beurten\nvoor de Multiplier terug omlaag gaat.", "De Multiplier kan nog hoger gaan."},
		new string[]{"Löst einen\nSchrauben-Ball.", "Spezialbälle explodieren nach Spielende\nund werden zur Punktezahl addiert.", "Entschärft eine Bombe.", "Den letzten Schritt zurücknehmen.", "Das Spiel beginnt mit einem\nSpezialball jeder Farbe.", "Der Highscore wird\num 10% erhöht.", "Erhöht die Zahl\nder Bälle um 10.", "Eine Reihe mit 8 Bällen zu\nsprengen maximiert den Multiplikator.", "Nach zwei Zügen verringert\nsich der Multiplikator.", "Eine weitere Multiplikator-Stufe\nwird verfügbar."},
		new string[]{"Te permite destornillar\nuna bola atornillada.", "Las bolas especiales explotarán al\nfinal de la partida y sus puntos se\nagregarán a tu puntuación final.", "Te permite desactivar una bomba.", "Deshacer tu último movimiento.", "Tu partida empieza con una\nbola especial de cada color.", "Obtienes una puntuación\n10% más alta", "Aumenta por 10 la\ncantidad de bolas.", "Hacer explotar una fila con 8 bolas\nmaximiza tu multiplicador.", "El multiplicador bajará de\nnivel después de dos turnos.", "Un nivel más del multiplicador\nestará disponible."},
	};
	/// <summary>
	/// Boost screen messages, four per language: a heading, the daily unlock note, the six-boost
	/// limit warning and a selection prompt. The limit of six appears here only as text.
	/// </summary>
	static readonly string[][] boostMessages = {
		new string[]{"Boosts", "You unlock a new boost\nevery consecutive day you play.", "You can use 6 boosts at most.\nDeselect one first.", "Select a boost to\nsee its description."},
		new string[]{"Boosts", "Je speelt elke dag\neen nieuwe Boost vrij.", "Je kan maar 6 Boosts selecteren.\nDe-selecteer eerst een andere.", "Selecteer een power-up\nom de beschrijving te zien."},
		new string[]{"Booster", "Wenn Sie jeden Tag spielen, wird jeden\ntag ein neuer Booster freigeschaltet.", "Es können höchstens 6 Booster\n eingesetzt werden. Bitte einen abwählen.", "Dies sind deine Power-Ups.\nTippe, um die\nBeschreibung zu sehen."},
		new string[]{"Potenciadores", "Desbloqueas un nuevo potenciador\ncada día consecutivo que juegas.", "Puedes utilizar como máximo 6\npotenciadores. Desactiva uno primero.", "Selecciona un potenciador\npara ver su descripción."},
	};
	/// <summary>
	/// Mission descriptions, reached as StringType.MissionMessages, where the mission number passed
	/// to GetText is a position in these rows. Each translation must keep the same mission order,
	/// or a mission would show another mission's wording. Numbers such as 2.000 are literal text
	/// and are not formatted by code.
	/// </summary>
	static readonly string[][] missionMessages = {
		new string[]{"Blast a horizontal row", "Slide 3 squares at once", "Blast a vertical row", "Blast a diagonal row", "Blast a row containing a bomb", "Blast a row by sliding a square", "Blast a row containing a screw", "Blast a row of 6 yellow balls", "Blast a row by changing\nthe color of a ball", "Blast a row of 6 purple balls", "Blast a row by\nrotating a square", "Score 2.000 or higher", "Score 3.500 or higher", "Use 3 purple special balls\nin one game", "Blast 3 rows of six\nyellow balls in one game", "Blast 3 rows of six\npurple balls in one game", "Score 5.000", "Use 3 yellow special\nballs in one game", "Blast 10 rows in one game", "Score 6.500 or higher", "Blast a row of 7 purple balls", "Score 8.000 or higher", "Blast a row of 7 yellow balls", "Use an Unscrew boost", "Blast a row containing\na bomb and a screw", "Blast a bomb\nwith its timer on 1", "Get a x2 multiplier", "Blast 10 rows of 6 balls\nor more in one game", "Get a score of 10.000\nor higher", "Finish a game\nusing all 25 balls", "Use 10 purple special\nballs in one game", "Have 36 balls in play\nwithout blasting a row", "Use 5 Unscrews", "Finish 3 games in a row\nusing 25 balls", "Get a 3x multiplier", "Get a score of 12.000\nor higher", "Have less than 18 balls\nin play at one time", "Use 1 Defuse boost", "Create a yellow power square", "Create a purple power square", "Get a score of 14.000\nor higher", "Blast a row of 8 purple balls", "Blast a row of 8 yellow balls", "Get a score of 16.000\nor higher", "Make a 2x combo blast", "Have a purple and a yellow\npower square for one turn", "Use 1 Defuse and 1 Unscrew\nboost in one game", "Finish a game with 25 balls\nwithout using special balls", "Have less than 14 balls\nin play at one time", "Get a score of 18.000\nor higher", "Get a 4x multiplier", "Get a score of\n20.000 or higher", "Make a 3x combo blast", "Finish a game without\nclearing screw balls", "Get a 5x multiplier", "Blast balls with\nthe Super Finish boost", "Get a score of\n22.000 or higher", "Blast a row containing only\npurple special balls", "Hold a power square\nfor 3 turns ", "Blast a diagonal row of 8 balls", "Equip the Rewind boost", "Blast a row containing\nonly yellow special balls", "Get a 4x multiplier", "Start a game with\nthe Super Start boost", "Get a score of\n24.000 or higher", "Have less than 10 balls\nin play at one time", "Equip 6 boosts at once.", "Blast a row of\n6 special balls", "Create a yellow\nspecials power square", "Create a purple\nspecials power square", "Blast a row of 7 special balls", "Start a game with\nthe Extra Balls boost", "Make two 3x combo blast", "Get a score of\n26.000 or higher", "Finish a game using 35 balls", "Have 39 balls in play\nwithout blasting a row", "Get a score of\n28.000 or higher", "Start a game with the\n+1 Multiplier Cooldown boost", "Blast a diagonal row\nof 8 special balls", "Make a 4x combo blast", "Start a game with the\n+10% score boost", "Create an über power square", "Get a score of\n50.000 or higher", "Start a game with the\nMultiplier Maximizer boost", "Get a score of 100.000 or higher", "Start a game with\nthe 6x Multiplier boost", "Get a 6x multiplier", "Blast a row of 8 special balls", "Make a combo while\nhaving a 6x multiplier", "Get a score of\n200.000 or higher"}, 
		new string[]{"Maak een horizontale rij", "Verschuif 3 vierkanten\ntegelijk", "Maak een verticale rij", "Maak een diagonale rij", "Maak een rij met een bom in", "Maak een rij door\neen vierkant te verschuiven", "Maak een rij\nmet een schroef in", "Maak een rij\nvan 6 gele ballen", "Maak een rij door de kleur\nvan een bal te veranderen", "Maak een rij\nvan 6 paarse ballen", "Maak een rij\ndoor een vierkant te draaien", "Behaal een score\nvan 2.000 of hoger", "Behaal een score\nvan 3.500 of hoger", "Gebruik 3 speciale paarse\nballen in 1 spel", "Maak 3 rijen van 6 gele\nballen in 1 spel", "Maak 3 rijen van 6 paarse\nballen in 1 spel", "Behaal een score\nvan 5.000 of hoger", "Gebruik 3 speciale\ngele ballen in 1 spel", "Maak 10 rijen in 1 spel", "Behaal een score\nvan 6.500 of hoger", "Maak een rij\nvan 7 paarse ballen", "Behaal een score\nvan 8.000 of hoger", "Maak een rij\nvan 7 gele ballen", "Gebruik een\nOntschroef Boost", "Maak een rij met een\nbom en een schroef", "Maak een rij met een\nbom met de timer op 1", "Behaal een x2 Multiplier", "Maak 10 rijen\nvan 6 ballen of meer\nin 1 spel", "Behaal een score\nvan 10.000 of hoger", "Beëindig een spel\nmet de Extra Ballen Boost", "Gebruik 10 paarse speciale\nballen in 1 spel", "Speel met 36 ballen\ntegelijk op het bord zonder\neen rij te maken", "Gebruik 5 Ontschroef Boosts", "Beëindig 3 games op rij\nwaarbij je alle\n25 beurten gebruikt", "Behaal een 3x Multiplier", "Behaal een score\nvan 12.000 of hoger", "Hou minder dan 18 ballen\nover op het bord", "Gebruik een Defuse Boost", "Creëer een gele\npower vierkant", "Creëer een paarse\npower vierkant", "Behaal een score\nvan 14.000 of hoger", "Maak een rij\nvan 8 paarse ballen", "Maak een rij\nvan 8 gele ballen", "Behaal een score\nvan 16.000 of hoger", "Behaal een\n2x combo blast", "Hou één beurt lang een paars\nen geel power vierkant", "Gebruik een Defuse en een\nOntschroef Boost in één spel", "Speel 35 beurten zonder\nspeciale ballen te gebruiken", "Hou minder dan 18 ballen\nover op het bord", "Behaal een score\nvan 18.000 of hoger", "Behaal een 4x multiplier", "Behaal een score\nvan 20.000 of hoger", "Behaal een 3x combo blast", "Beëindig een spel zonder\nschroefballen te verwijderen", "Behaal een 5x Multiplier", "Gebruik de\nSuper Finish Boost", "Behaal een score\nvan 22.000 of hoger", "Maak een rij met alleen\npaarse speciale ballen", "Behoud een power vierkant\nvoor 3 beurten", "Maak een diagonale rij\nvan 8 ballen", "Gebruik de Rewind Boost", "Maak een rij met alleen\ngele speciale ballen", "Behaal een\n4x Multiplier", "Start een spel met\nde Super Start Boost", "Behaal een score\nvan 24.000 of hoger", "Speel met een bord\nmet minder dan 10 ballen op", "Gebruik 6 Boosts\n in 1 spel", "Maak een rij van\n6 speciale ballen", "Creëer een power vierkant\nvan speciale gele ballen", "Creëer een power vierkant\nvan speciale paarse ballen", "Maak een rij van\n7 speciale ballen", "Start een spel met\nde Extra Ballen Boost", "Behaal twee 3x combo blasts", "Behaal een score\nvan 26.000 of hoger", "Beëindig een spel met\nde Extra Balls Boost", "Leg 39 ballen op het bord\nzonder een rij te maken", "Behaal een score\nvan 28.000 of hoger", "Start een spel met de\n+1 Multiplier Cooldown Boost", "Maak een diagonale rij\n van 8 speciale ballen", "Behaal een\n4x combo blast", "Start een spel met de\n+10% punten Boost", "Creëer een über\npower vierkant", "Behaal een score\nvan 50.000 of hoger", "Start een spel met de\nMaximale Multiplier Boost", "Behaal een score\nvan 100.000 of hoger", "Start een spel met\nde 6x Multiplier Boost", "Behaal een\n6x Multiplier", "Maak een rij van\n8 speciale ballen", "Maak een combo\ntijdens een 6x Multiplier", "Behaal een score\nvan 200.000 of hoger"},
		new string[]{"Sprenge eine\nhorizontale Reihe", "Schiebe 3 Quadrate auf einmal", "Sprenge eine vertikale Reihe", "Sprenge eine diagonale Reihe", "Sprenge eine Reihe,\ndie eine Bombe enthält", "Sprenge eine Reihe, indem\ndu ein Quadrat verschiebst", "Sprenge eine Reihe,\ndie eine Schraube enthält", "Sprenge eine Reihe\naus 6 gelben Bällen", "Sprenge eine Reihe, indem du die\nFarbe eines Balls änderst", "Sprenge eine Reihe\naus 6 violetten Bällen", "Sprenge eine Reihe,\nindem du ein Quadrat drehst", "Erziele 2.000 Punkte\noder mehr", "Erziele 3.500 Punkte\noder mehr", "Benutze 3 violette\nSpezialbälle in einem Spiel", "Sprenge 3 Reihen aus 6 gelben\nBällen in einem Spiel", "Sprenge 3 Reihen aus 6 violetten\nBällen in einem Spiel", "Erziele 5.000 Punkte", "Benutze 3 gelbe Spezialbälle\nin einem Spiel", "Sprenge 10 Reihen\nin einem Spiel", "Erziele 6.500 Punkte\noder mehr", "Sprenge eine Reihe aus 7\nvioletten Bällen", "Erziele 8.000 Punkte\noder mehr", "Sprenge eine Reihe\naus 7 gelben Bällen", "Benutze einen\nLosschrauben-Booster", "Sprenge eine Reihe, die eine Bombe\nund eine Schraube enthält", "Sprenge eine Bombe,\nderen Timer '1' anzeigt", "Steigere den\nMultiplikator auf 2x", "Sprenge 10 Reihen aus 6 oder\nmehr Bällen in einem Spiel", "Erziele 10.000 Punkte\noder mehr", "Beende ein Spiel, indem du\nalle 25 Bälle einsetzt", "Benutze 10 violette\nBälle in einem Spiel", "Spiele mit 36 Bällen,\nohne eine Reihe zu sprengen", "Benutze 5\nLosschrauben-Booster", "Beende 3 Spiele am stück in\ndenen du alle 25 Bälle einsetzt", "Steigere den\nMultiplikator auf 3x", "Erziele 12.000 Punkte\noder mehr", "Spiele mit weniger als\n18 Bällen gleichzeitig", "Benutze einen\nEntschärfen-Booster", "Bilde ein\ngelbes Power-Quadrat", "Bilde ein violettes\nPower-Quadrat", "Erziele 14.000 Punkte\noder mehr", "Sprenge eine Reihe aus\n8 violetten Bällen", "Sprenge eine Reihe\naus 8 gelben Bällen", "Erziele 16.000 Punkte\noder mehr", "Sprenge eine 2x-Kombo", "Halte für einen Zug ein violettes\nund ein gelbes Power-Quadrat", "Benutze 1 Entschärfen und\n1 Losschrauben in eine Spiel", "Beende ein Spiel in dem du alle 25\nBälle aber keinen Spezialball einsetzt", "Spiele mit weniger als\n14 Bällen gleichzeitig", "Erziele 18.000 Punkte\noder mehr", "Steigere den\nMultiplikator auf 4x", "Erziele 20.000 Punkte\noder mehr", "Sprenge eine 3x-Kombo", "Beende ein Spiel ohne\nSchrauben-Bälle zu lösen", "Steigere den\nMultiplikator auf 5x", "Sprenge die Bälle mit einem\nSuper-Abschluss-Booster", "Erziele 22.000 Punkte\noder mehr", "Sprenge eine reihe, die nur aus\nvioletten spezialbällen besteht", "Halte ein Power-Quadrat\nfür 3 Züge", "Sprenge eine diagonale\nreihe aus 8 bällen", "Nimm den Wiederholen-Booster\nmit ins Spiel", "Sprenge eine reihe, die nur aus\ngelben spezialbällen besteht", "Steigere den\nMultiplikator auf 4x", "Beginne ein Spiel mit dem\nSuper-Start-Booster", "Erziele 24.000 Punkte\noder mehr", "Spiele mit weniger als\n10 bällen gleichzeitig", "Nimm 6 Booster gleichzeitig\nmit ins Spiel", "Sprenge eine Reihe aus\n6 Spezialbällen", "Bilde ein gelbes\nSpezial-Power-Quadrat", "Bilde ein violettes\nSpezial-Power-Quadrat", "Sprenge eine Reihe aus\n7 Spezialbällen", "Beginne ein Spiel mit\ndem Extraball-Booster", "Sprenge eine 3x-Kombo", "Erziele 26.000 Punkte\noder mehr", "Beende ein Spiel mit\n35 eingesetzten Bällen", "Spiele mit 39 Bällen,\nohne eine Reihe zu sprengen", "Erziele 28.000 Punkte\noder mehr", "Beginne ein Spiel mit dem\n+1 Multiplikator-Booster", "Sprenge eine diagonale\nReihe aus 8 spezialbällen", "Sprenge eine 4x-Kombo", "Beginne ein Spiel mit\ndem +10% Punkte-Booster", "Bilde ein Über-Power-Quadrat", "Erziele 50.000 Punkte\noder mehr", "Beginne ein Spiel mit dem\nMultiplikator-Maximum-Booster", "Erziele 100.000 Punkte\noder mehr", "Beginne ein Spiel mit dem\n6x-Multiplikator-Booster", "Steigere den\nMultiplikator auf 6x", "Sprenge eine Reihe aus\n8 Spezialbällen", "Schaffe eine Kombo während\neinem 6x Multiplikator", "Erziele 200.000 Punkte\noder mehr"},
		new string[]{"Explota una fila horizontal", "Desliza 3 cuadrados a la vez", "Explota una fila vertical", "Explota una fila diagonal", "Explota una fila que\ncontenga una bomba", "Explota una fila deslizando\nun cuadrado", "Explota una fila que\ncontenga un tornillo", "Explota una fila de\n6 bolas amarillas", "Explota una fila cambiando\nel color de una bola", "Explota una fila de\n6 bolas violetas", "Explota una fila\ngirando un cuadrado", "Obtén 2.000 puntos o más", "Obtén 3.500 puntos o más", "Utiliza 3 bolas violetas\nespeciales en una partida", "Explota 3 filas de seis bolas\namarillas en una partida", "Explota 3 filas de seis bolas\nvioletas en una partida", "Obtén 5.000 puntos o más", "Utiliza 3 bolas amarillas\nespeciales en una partida", "Explota 10 filas en una partida", "Obtén 6.500 puntos o más", "Explota una fila de\n7 bolas violetas", "Obtén 8.000 puntos o más", "Explota una fila de\n7 bolas amarillas", "Utiliza un potenciador\nDestornillar", "Explota una fila que contenga\nuna bomba y un tornillo", "Explota una bomba con el\ntemporizador en 1", "Obtén un multiplicador 2x", "Explota 10 filas de\n6 bolas o más en una partida", "Obtén 10.000 puntos o más", "Termina una partida\nutilizando las 25 bolas", "Utiliza 10 bolas violetas\nespeciales en una partida", "Ten 36 bolas en juego\nsin explotar una fila", "Utiliza 5 destornilladores", "Termina 3 partidas seguidas\nutilizando 25 bolas", "Obtén un multiplicador 3x", "Obtén una puntuación\nde 12.000 o más", "Ten menos de 18 bolas\nen juego a la vez", "Utiliza 1 potenciador\nDesactivación", "Crea un cuadrado\npotente amarillo", "Crea un cuadrado\npotente violeta", "Obtén 14.000 puntos o más", "Explota una fila de\n8 bolas violetas", "Explota una fila de\n8 bolas amarillas", "Obtén 16.000 puntos o más", "Haz una explosión\nde combinación 2x", "Ten un cuadrado potente amarillo\ny otro violeta durante un turno", "Utiliza 1 Desactivación y\n1 Destornillar en una partida", "Termina una partida con 25 bolas\nsin utilizar las bolas especiales", "Ten menos de 14 bolas\nen juego a la vez", "Obtén 18.000 puntos o más", "Obtén un multiplicador 4x", "Obtén 20.000 puntos o más", "Haz una explosión\nde combinación 3x", "Termina una partida sin quitar\nlas bolas atornilladas", "Obtén un multiplicador 5x", "Explota las bolas con\nel potenciador Súper final", "Obtén 22.000 puntos o más", "Explota una fila que contenga\nsólo bolas violetas especiales", "Mantén un cuadrado potente\ndurante 3 turnos", "Explota una fila\ndiagonal de 8 bolas", "Equípate con el\npotenciador Rebobinar", "Explota una fila que contenga\nsólo bolas amarillas especiales", "Obtén un multiplicador 4x", "Empieza una partida con el\npotenciador Súper comienzo", "Obtén 24.000 puntos o más", "Ten menos de 10 bolas\nen juego a la vez", "Equípate con 6 potenciadores\nde una vez.", "Explota una fila de\n6 bolas especiales", "Crea un cuadrado potente\namarillo especial", "Crea un cuadrado potente\nvioleta especial", "Explota una fila de\n7 bolas especiales", "Empieza una partida con el\npotenciador Bolas extras", "Haz dos explosiones\nde combinación 3x", "Obtén 26.000 puntos o más", "Termina una partida\nutilizando 35 bolas", "Ten 39 bolas en juego sin\nexplotar una fila", "Obtén 28.000 puntos o más", "Empieza una partida con el potenciador\nEnfriamiento del multiplicador +1", "Explota una fila diagonal\nde 8 bolas especiales", "Haz una explosión\nde combinación 4x", "Empieza una partida con\nel potenciador 10%+ puntos", "Crea un súper\ncuadrado potente", "Obtén 50.000 puntos o más", "Empieza una partida con el potenciador\nMaximizador del multiplicador", "Obtén 100.000 puntos o más", "Empieza una partida con el\npotenciador Multiplicador 6x", "Obtén un multiplicador 6x", "Explota una fila de\n8 bolas especiales", "Crea una combinación mientras\ntienen un multiplicador 6x", "Obtén 200.000 puntos o más"},
	};
	/// <summary>
	/// System message texts, eleven per language: a rating request, a heading, then one reminder
	/// for each boost unlock. They are reached as StringType.SystemMessages, which is the last
	/// entry of stringList.
	/// </summary>
	static string[][] systemMessages = {
		new string[]{"Would you rate our game 5Stars in the App Store?", "Get your BlastBall MAX boost!", "Playing another a game today will unlock the Super Finish Boost.", "Play one game today, and you'll unlock the Bomb Defuse boost! This is a game changer. Don't miss out!", "Admit it, we all make a wrong move every now and then. Play now to get the Rewind boost! ", "The Boost you'll unlock today will start every game with 2 special balls. Play now and claim it!", "BlastBall MAX Boost six earns you 10% more score. Play now and claim it!", "Now it's getting interesting. The next Boost gives you 10 extra balls each game. Unmissable!", "The Multiplier Maximiser boost maxes out your multiplier when making one row of eight! Get it now = get massive scores!", "Play now to unlock the Multiplier Cooldown boost. You're also one day away from BlastBall's ultimate boost. Keep it up!", "Play now and become the true master. The 6x Multiplier is the key to being Nr 1."}, 
		new string[]{"Zou jij deze game een 5 sterren geven in de App Store?", "Claim je BlastBall MAX boost!", "Speel vandaag één game en unlock de Super Finish boost!", "Speel vandaag één game en unlock de onmisbare Bomb Defuse boost!", "Geef toe, iedereen maakt wel eens een foute zet. Speel nu en krijg de Rewind boost!", "De boost die je vandaag krijgt laat je starten met 2 Special ballen. Speel nu en claim hem!", "Boost Nr 6 geeft je 10% meer score bij elk game. Speel nu en claim hem!", "7 dagen na elkaar gespeeld! Nu wordt het interessant! De +10 Extra Balls boost geeft je 10 extra ballen. Onmisbaar!", "Maak één rij van acht, en de Multiplier Maximiser boost geeft jou meteen de hoogste multiplier! Mega scores in aantocht!", "Speel vandaag en krijg de Multiplier Cooldown boost. Je bent ook één dag verwijderd van de ultieme BlastBall MAX boost! Volhouden!", "Speel nu en wordt een echte BlastBall MAX meester. De 6x Multiplier is de sleutel tot ultiem succes."},
		new string[]{"Würdest du uns im App Store eine 5-Sterne-Bewertung geben?", "BlastBall MAX", "Nicht vergessen: Spiele heute eine weitere Runde BlastBall MAX und schalte den zweiten Booster frei.", "Nicht vergessen: Spiele heute eine weitere Runde BlastBall MAX und schalte den dritten Booster frei.", "Nicht vergessen: Spiele heute eine weitere Runde BlastBall MAX und schalte den vierten Booster frei.", "Nicht vergessen: Spiele heute eine weitere Runde BlastBall MAX und schalte den fünften Booster frei.", "Nicht vergessen: Spiele heute eine weitere Runde BlastBall MAX und schalte den sechsten Booster frei.", "Nicht vergessen: Spiele heute eine weitere Runde BlastBall MAX und schalte den siebten Booster frei.", "Nicht vergessen: Spiele heute eine weitere Runde BlastBall MAX und schalte den achten Booster frei.", "Nicht vergessen: Spiele heute eine weitere Runde BlastBall MAX und schalte den neunten Booster frei.", "Nicht vergessen: Spiele heute eine weitere Runde BlastBall MAX und schalte den zehnten Booster frei."},
		new string[]{"¿Calificarías nuestro juego con 5 estrellas en la App Store?", "BlastBall MAX", "No lo olvides: si hoy juegas otra partida de BlastBall MAX, se desbloqueará el segundo Impulso.", "No lo olvides: si hoy juegas otra partida de BlastBall MAX, se desbloqueará el tercer Impulso.", "No lo olvides: si hoy juegas otra partida de BlastBall MAX, se desbloqueará el cuarto Impulso.", "No lo olvides: si hoy juegas otra partida de BlastBall MAX, se desbloqueará el quinto Impulso.", "No lo olvides: si hoy juegas otra partida de BlastBall MAX, se desbloqueará el sexto Impulso.", "No lo olvides: si hoy juegas otra partida de BlastBall MAX, se desbloqueará el séptimo Impulso.", "No lo olvides: si hoy juegas otra partida de BlastBall MAX, se desbloqueará el octavo Impulso.", "No lo olvides: si hoy juegas otra partida de BlastBall MAX, se desbloqueará el noveno Impulso.", "No lo olvides: si hoy juegas otra partida de BlastBall MAX, se desbloqueará el décimo Impulso."},
	};
		
	/// <summary>
	/// Public access to the current language. Reading it has no side effects. Every write runs
	/// UpdateLabels, even when the new value equals the old one, so assigning the same language
	/// re-notifies every listener.
	/// </summary>
	public static Languages Language {
		get {
			// A plain read of the static field. Reading Language subscribes nothing to later
			// changes; only GetText with a label, RegisterButton and RegisterTexture do that.
			return currentLanguage;
		}
		// The setter does not check the value. Languages.Count, or an integer outside 0..3 cast to
		// Languages, is stored as given, and the next GetText or GetTip call then indexes past the
		// four language rows and throws IndexOutOfRangeException.
		set {
			// The value is stored before listeners are notified. A listener that reads Language or
			// calls GetText inside DidUpdateLanguage therefore already sees the new language.
			// Notifying first would hand listeners the old one.
			currentLanguage = value;
			// This is the only call site of UpdateLabels, so changing the language through this
			// property is the only thing that triggers a refresh.
			UpdateLabels();
		}
	}
	/// <summary>
	/// These lists are static and hold each listener once; a destroyed one is dropped at the next
	/// language change.
	/// </summary>
	static System.Collections.Generic.List<aLanguageLabel> registeredLabels = new System.Collections.Generic.List<aLanguageLabel>();
	/// <summary>
	/// Filled only by RegisterButton; GetButtonText never adds to it, because it passes a null
	/// label to GetText.
	/// </summary>
	static System.Collections.Generic.List<aLanguageButton> registeredButtons = new System.Collections.Generic.List<aLanguageButton>();
	/// <summary>
	/// Filled only by RegisterTexture. Textures get no strings from this class; the
	/// DidUpdateLanguage call in UpdateLabels is all they receive.
	/// </summary>
	static System.Collections.Generic.List<aLanguageTexture> registeredTextures = new System.Collections.Generic.List<aLanguageTexture>();
	
	/// <summary>
	/// A table of tables, indexed first by (int)StringType, then by (int)Languages, then by string
	/// position. Its entries must stay in StringType order; swapping two would make GetText return
	/// text from the wrong category without any error. It is declared after every table it names
	/// because static field initializers run in textual order. Placed earlier, it would capture
	/// null references, and GetText would throw NullReferenceException.
	/// </summary>
	static readonly string[][][] stringList = {
		buttonLabels,
		menuLabels,
		imageTipTitles,
		imageTipMessages,
		overlayTitles,
		overlayMessages,
		tutorialMessages,
		helpText1,
		helpText2,
		helpText3,
		boostTitles,
		boostDescriptions,
		boostMessages,
		missionMessages,
		systemMessages
	};
	
	/// <summary>
	/// This looks up the text for the current language and, when a label is supplied, registers it
	/// so it is told about later language changes, once however often it fetches text. An
	/// index at or past the end of the row returns an empty string, but a negative index throws.
	/// </summary>
	public static string GetText(aLanguageLabel label, StringType type, int index) {
		// Registration happens before the lookup, so a label is listed even when the lookup
		// returns an empty string for an index past the end. A null label is never listed.
		// Contains scans the whole list with default equality, so each call costs time in
		// proportion to the number of registered labels.
		if (label != null && !registeredLabels.Contains(label)) {
			// New labels go to the end, so labels are notified in the order in which they first
			// fetched text.
			registeredLabels.Add(label);
		}
		// Only the upper bound is checked. Example: type MenuLabels (1) with Language German (2)
		// selects menuLabels[2], which has 14 entries. Index 13 returns its last caption, and
		// index 14 falls through to string.Empty.
		if (index < stringList[(int)type][(int)Language].Length) {
			// Language is read through the property on every call with no caching, so text fetched
			// after a language change comes from the new row.
			return stringList[(int)type][(int)Language][index];
		}
		// An out-of-range index gives string.Empty, never null. That keeps it apart from
		// GetButtonText, where null means the button slot is unused.
		return string.Empty;
	}

	/// <summary>
	/// A one-off lookup that registers nothing. Text fetched this way stays in the language current
	/// at the call, and UpdateLabels does not refresh it unless the caller is registered some other
	/// way.
	/// </summary>
	public static string GetText(StringType type, int index) {
		return GetText(null, type, index);
	}

	/// <summary>
	/// index is the overlay row and slot is the button slot, which is 0 or 1. The method returns
	/// null when that slot is -1, so callers must treat null as "hide this button".
	/// </summary>
	public static string GetButtonText(int index, int slot) {
		// Reads one cell of the two-column table. index must be 0..25 and slot 0 or 1; anything
		// else makes the rectangular array access throw IndexOutOfRangeException. Example: index
		// 20, slot 0 reads 0, so English returns "OK"; slot 1 reads 5, which gives "No".
		var buttonIndex = overlayButtons[index, slot];
		// Position 0 is a real caption ("OK"), so the test is >= 0 and not > 0. The caption is
		// fetched with a null label and is not registered; a button that must follow language
		// changes registers through RegisterButton and is called back from UpdateLabels.
		if (buttonIndex >= 0)
			return GetText(null, StringType.ButtonLabels, buttonIndex);
		else
			return null;
	}
	
	/// <summary>
	/// Returns one random tip from a category, in the current language. category must be 0, 1 or 2,
	/// the rows of tips, or the lookup throws. Nothing is registered, so a shown tip keeps its
	/// language when Language changes.
	/// </summary>
	public static string GetTip(int category) {
		// Random.Range with int arguments excludes its upper bound, so index runs from 0 to Length
		// - 1. For category 1, which has six entries, it yields 0..5. A result of 2 picks
		// tips[1][2] = 4, so English returns the tip that starts "Need some training?".
		int index = Random.Range(0,tips[category].Length);
		// A two-step lookup: the language row first, then the tipMessages position taken from the
		// pool. The random number is never used on tipMessages directly.
		return tipMessages[(int)Language][tips[category][index]];
	}
	
	/// <summary>
	/// Unlike labels, buttons register explicitly here; one registered twice is still notified once.
	/// </summary>
	public static void RegisterButton(aLanguageButton button) {
		// A null argument passes the Contains check and is added once; UpdateLabels removes it
		// again before notifying anyone.
		if (!registeredButtons.Contains(button)) registeredButtons.Add(button);
	}
	
	/// <summary>
	/// Follows the same rules as RegisterButton: duplicates are skipped by the Contains check. No
	/// method removes an entry; one leaves only by comparing equal to null when the next language
	/// change prunes the list.
	/// </summary>
	public static void RegisterTexture(aLanguageTexture texture) {
		if (!registeredTextures.Contains(texture)) registeredTextures.Add(texture);
	}
	
	/// <summary>
	/// Runs on every Language assignment. It prunes all three lists first, then notifies labels,
	/// then buttons, then textures, in that fixed order. A listener that depends on another kind
	/// having refreshed first relies on this order.
	/// </summary>
	static void UpdateLabels() {
		// Pruning runs before any loop, so no DidUpdateLanguage call reaches an entry that
		// compares equal to null. That includes any null that was passed to RegisterButton or
		// RegisterTexture.
		registeredLabels.RemoveAll(label => label == null);
		registeredButtons.RemoveAll(button => button == null);
		registeredTextures.RemoveAll(texture => texture == null);
		// A foreach over a List<T> throws InvalidOperationException if the list changes during the
		// loop. A label that is already registered can call GetText from its callback, because the
		// Contains check skips the Add. A label not yet in the list that fetches text during this
		// loop would add itself and end the loop with that exception.
		foreach (aLanguageLabel label in registeredLabels) {
			// The lists hold no duplicates, so each listener gets exactly one call per language
			// change, however many times it fetched text or registered.
			label.DidUpdateLanguage();
		}

		// Buttons are notified only after every label. RegisterButton called from a callback is
		// harmless for a button already listed, but a new button would change registeredButtons
		// during this loop.
		foreach (aLanguageButton button in registeredButtons) {
			button.DidUpdateLanguage();
		}
		// Textures come last. The same rule applies: calling RegisterTexture with a new texture
		// from inside a callback changes registeredTextures while this loop is running.
		foreach (aLanguageTexture texture in registeredTextures) {
			texture.DidUpdateLanguage();
		}
	}
}
