using UnityEngine;
using SimpleJSON;

public class LocalisationManager
{
	public static LocalisationManager _instance;

	private string languageCode = "en";

	private JSONNode localisationJSON;

	public static LocalisationManager Instance ()
	{
		if (_instance == null) {
			_instance = new LocalisationManager ();
		}
		return _instance;
	}

	public LocalisationManager ()
	{
		LoadJson ();
	}

	/**
	 * Load language text for the current language code
	 * Currently json files stored in Resources/Data/Languages/
	 */
	void LoadJson ()
	{
		// Loads Resources/Data/Languages/hsh2_<code>. A missing file falls back to "en", leaving
		// languageCode as "en". The en file must exist, since the retry calls this again with that
		// same code.
		string fileName = "hsh2_" + languageCode;
		TextAsset targetFile = (TextAsset)Resources.Load ("Data/Languages/" + fileName, typeof(TextAsset));

		if (targetFile == null) {
			// Try default language instead
			languageCode = "en";
			LoadJson();
			return;
		}

		localisationJSON = JSON.Parse (targetFile.text);
	}

	/**
	 * we need to use the episode numbers in our text file .. = chapter - training = 4
	 */
	public string GetChapterLocalisationKeyForChapterId (string chapterId)
	{
		// Unknown chapter ids fall through to Episode3, the same key as bonus.
		string key = "Episode3";
		switch (chapterId) {
			case "training":
				key = "Episode4";
				break;
			case "hsh1":
				key = "Episode5";
				break;
			case "underground":
				key = "Episode0";
				break;

			case "london":
				key = "Episode1";
				break;

			case "space":
				key = "Episode2";
				break;

			case "bonus":
				key = "Episode3";
				break;
		}

		return key;
	}

	public string GetLanguageCode ()
	{
		return languageCode;
	}

	public void SetLanguageCode (string lang)
	{
		languageCode = lang;
		// Reloads at once; a code with no file leaves the manager on "en".
		LoadJson ();
	}

	/**
	 * our key for level id in Json has to match the level number hsh1levelXXX and levelXXX
	 * This function just makes the key to go and find that data.
	 */
	public string GetLevelLocalisationKeyForLevelId (string levelId) {
		if (levelId.Contains("hsh1_")) {
			// Only the "level_0" prefix is replaced, so the zero after it stays: level_001 gives
			// Level01, level_016 gives Level16, hsh1_level_003 gives hsh1_Level03.
			return levelId.Replace("level_0", "Level");
		}
		string levelNumber = levelId.Replace("level_0", "");
		return "Level" + levelNumber;
	}

	/**
	 * our key for level id in Json has to match the level number hsh1levelXXX and levelXXX
	 * This function just makes the key to go and find that data.
	 */
	public string GetTrainingLocalisationKeyForLevelId(string levelId)
	{
		// E.g. level_061 gives Training61.
		return levelId.Replace("level_0", "Training");
	}

	public string GetTranslation (string key)
	{
		string data = localisationJSON [key];
		// Chinese doesn't use spaces after punctuation so we need to add an extra space
		// Note that chinese punctuation isn't technically the same as English punctuation so there's no fancy behaviour here,
		// such as ignoring brackets like ("[Example]")
		if (languageCode == "zh-Hans" && !string.IsNullOrEmpty(data)) {
			// Stops before the last character, so punctuation there gets no space and i + 1 stays
			// inside the string. After an insert, i skips the new space and cnt grows so the bound
			// stays on the final character.
			for (int i = 0, cnt = data.Length - 1; i < cnt; ++i) {
				switch(data[i])
				{
				// standard chinese characters
				case '。':
				case '，':
					break;
				// other punctuation to check (due to blurb text having English involved)
				case '！':
				case '!':
				case '？':
					break;
				default:
					continue;
				}

				// do not append spaces to ase where they have been added already so we don't get "。  "
				if (data[i + 1] != ' ') {
					data = data.Insert(i + 1, " ");
					++i;
					++cnt;
				}
			}
		}
		return data;
	}
}
