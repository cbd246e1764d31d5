/*
 * Holds the game's texts in English and Spanish in one static table keyed by id, and hands them
 * out through the shared instance txt. A caller runs setId on it, then reads title, text or
 * strings before the next setId, because every call overwrites all four fields. The language is
 * read at each call, so a language switch changes what the next lookup returns, not what was
 * already copied. Negative ids hold story and credits screens, menu options and floor names; ids 1
 * to 11 are the books, and 206 to 208 are dialogs whose pages are split at '|'.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Ids of the texts that the scripts ask for by name.
/// </summary>
public class TEXT
{
	/// <summary>
	/// Negative ids keep these apart from the positive ids of books and dialogs.
	/// </summary>
	public const int story1 = -41;
	public const int story2 = -42;
	public const int story3 = -43;
	public const int credits = -51;
	public const int demoEnding = -52;
	public const int continueOp = -111;
	public const int retryOp = -112;
	public const int bookOp = -113;
	public const int menuOp = -114;
}

/// <summary>
/// The game's texts in its two languages. setId copies the text of an id, in the language set at
/// that moment, into text, title and strings (the pages of a dialog, split at '|'); an unknown id
/// leaves them empty.
/// </summary>
public class TextItems
{
	/// <summary>
	/// One instance is shared by every caller, so a result must be read before any other script
	/// calls setId.
	/// </summary>
	public static TextItems txt = new TextItems();

	/// <summary>
	/// Set even when the id is unknown, so it always holds the last id asked for.
	/// </summary>
	public int id;
	public string title = string.Empty;
	public string text = string.Empty;
	/// <summary>
	/// With these defaults, text read before the first setId is empty and strings holds no pages.
	/// </summary>
	public List<string> strings = new List<string>();

	// id: title and text in English (language 0), then title and text in Spanish (language 1)
	private static Dictionary<int, string[]> texts = new Dictionary<int, string[]> {
		{ -31, new string[] { "", "Wigo lived at the foot of an old tower.", "", "Wigo vivía al pie de una vieja torre." } },
		{ -32, new string[] { "", "One night his family went up the tower\nand did not come back.", "", "Una noche su familia subió a la torre\ny no volvió." } },
		{ -33, new string[] { "", "Wigo took a lamp and went in after them.", "", "Wigo tomó una lámpara y entró a buscarlos." } },
		{ TEXT.story1, new string[] { "", "Wigo and his family left the tower together.", "", "Wigo y su familia salieron juntos de la torre." } },
		{ TEXT.story2, new string[] { "", "The fairy closed the door behind them.", "", "El hada cerró la puerta tras ellos." } },
		{ TEXT.story3, new string[] { "", "And the tower slept again.", "", "Y la torre volvió a dormir." } },
		{ TEXT.credits, new string[] { "", "WIGO\n\nGame design and code\nThe Wigo team\n\nThanks for playing", "", "WIGO\n\nDiseño y código\nEl equipo de Wigo\n\nGracias por jugar" } },
		{ TEXT.demoEnding, new string[] { "", "This is the end of the demo.\nThe rest of the tower waits in the full game.", "", "Aquí termina la demo.\nEl resto de la torre espera en el juego completo." } },
		{ -101, new string[] { "", "New game", "", "Nuevo juego" } },
		{ -102, new string[] { "", "Continue", "", "Continuar" } },
		{ -106, new string[] { "", "Language: English", "", "Idioma: Español" } },
		{ -107, new string[] { "", "Music: ", "", "Música: " } },
		{ -108, new string[] { "", "Sound: ", "", "Sonido: " } },
		{ -109, new string[] { "", "On", "", "Sí" } },
		{ -110, new string[] { "", "Off", "", "No" } },
		{ TEXT.continueOp, new string[] { "", "Continue", "", "Continuar" } },
		{ TEXT.retryOp, new string[] { "", "Retry", "", "Reintentar" } },
		{ TEXT.bookOp, new string[] { "", "Books", "", "Libros" } },
		{ TEXT.menuOp, new string[] { "", "Quit", "", "Salir" } },
		{ -120, new string[] { "", "Back", "", "Volver" } },
		{ -201, new string[] { "", "Floor 1: The Hall", "", "Piso 1: El vestíbulo" } },
		{ -202, new string[] { "", "Floor 2: The Kitchen", "", "Piso 2: La cocina" } },
		{ -203, new string[] { "", "Floor 3: The Library", "", "Piso 3: La biblioteca" } },
		{ -204, new string[] { "", "Floor 4: The Gallery", "", "Piso 4: La galería" } },
		{ -205, new string[] { "", "Floor 5: The Stairs", "", "Piso 5: La escalera" } },
		{ -206, new string[] { "", "Floor 6: The Clock Room", "", "Piso 6: El cuarto del reloj" } },
		{ -207, new string[] { "", "Floor 7: The Study", "", "Piso 7: El estudio" } },
		{ -208, new string[] { "", "Floor 8: The Attic", "", "Piso 8: El desván" } },
		{ -209, new string[] { "", "Floor 9: The Belfry", "", "Piso 9: El campanario" } },
		{ -210, new string[] { "", "Floor 10: The Lookout", "", "Piso 10: El mirador" } },
		{ -211, new string[] { "", "Floor 11: The Top", "", "Piso 11: La cima" } },
		{ 1, new string[] { "The Tower", "Every floor hides a way up.", "La torre", "Cada piso esconde un camino hacia arriba." } },
		{ 2, new string[] { "Cookbook", "Soup for five: one bowl for each of us.", "Recetario", "Sopa para cinco: un plato para cada uno." } },
		{ 3, new string[] { "Old Atlas", "The tower stands where the maps end.", "Atlas viejo", "La torre está donde terminan los mapas." } },
		{ 4, new string[] { "Portraits", "Someone painted this family long ago.", "Retratos", "Alguien pintó a esta familia hace mucho." } },
		{ 5, new string[] { "Step by Step", "Who climbs must sometimes go back down.", "Paso a paso", "Quien sube a veces debe bajar." } },
		{ 6, new string[] { "Clockwork", "Every switch turns a wheel somewhere.", "Mecanismos", "Cada interruptor mueve una rueda en algún lugar." } },
		{ 7, new string[] { "Diary", "She went up first. The girl followed her.", "Diario", "Ella subió primero. La niña la siguió." } },
		{ 8, new string[] { "Lost Toys", "A doll, a ball, a small red shoe.", "Juguetes perdidos", "Una muñeca, una pelota, un zapatito rojo." } },
		{ 9, new string[] { "The Bells", "Strong, then middle, then weak.", "Las campanas", "Fuerte, luego media, luego débil." } },
		{ 10, new string[] { "Stars", "From up here the village looks like a map.", "Estrellas", "Desde aquí arriba el pueblo parece un mapa." } },
		{ 11, new string[] { "The Fairy", "She keeps the tower, and the tower keeps them.", "El hada", "Ella guarda la torre, y la torre los guarda." } },
		{ 206, new string[] { "Wigo", "We made it out of the tower!|But who opened the last door?", "Wigo", "¡Salimos de la torre!|Pero, ¿quién abrió la última puerta?" } },
		{ 207, new string[] { "Fairy", "I did.|I keep the tower, and I watched you climb it.", "Hada", "Fui yo.|Guardo la torre, y te vi subirla." } },
		{ 208, new string[] { "Fairy", "Go home now, all of you.|The tower will not call you again.", "Hada", "Ahora id a casa, todos.|La torre no volverá a llamaros." } },
	};

	/// <summary>
	/// An unknown id falls back to four empty strings, which gives an empty title and text and
	/// leaves strings with a single empty page rather than none.
	/// </summary>
	public void setId(int _id)
	{
		string[] t;
		id = _id;
		if (!texts.TryGetValue(_id, out t))
			t = new string[] { "", "", "", "" };
		// Language 1 is Spanish; any other stored value reads English.
		int lang = WigoGame.getLanguage() == 1 ? 2 : 0;
		// Example: with language 1 the index is 2, so title is t[2] and text is t[3]; for id 2
		// that gives "Recetario" and its soup line.
		title = t[lang];
		text = t[lang + 1];
		// A fresh list is made on each call, so a list taken from an earlier call keeps its pages.
		// Id 206 in English splits into two pages, "We made it out of the tower!" and "But who
		// opened the last door?", while a text with no '|' gives a single page.
		strings = new List<string>(text.Split('|'));
	}
}
