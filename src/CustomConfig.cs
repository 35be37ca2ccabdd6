/*
 * Runs an in-game editor for CSV config files packed in the app's assets. Start builds the styles
 * and tables, then reads config_file_list.csv, where each line is 'fileName,displayName'. It loads
 * each listed file's rows into ConfigItems tagged with a 1-based category id and pushes every
 * value into matching public fields of SettingsManager by reflection. doWindow draws category
 * filters and editable fields and records edits in _itemsToBeUpdated by field name. Update or
 * Enter applies them, first offering each one to _HandleCheat, which changes VarManager or audio
 * state for some keys. Encrypt and Decrypt rewrite every listed file and the list itself through
 * SaveConfigFile.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Net.Sockets;
using JsonFx.Json;

public class CustomConfig : MonoBehaviour 
{
    /// <summary>
    /// One editable cell from a config file. fieldName is matched against SettingsManager fields,
    /// and value is the text shown and edited. categroyId is the 1-based position of the source
    /// file in the category list; 0 is reserved by showCategory for 'all'.
    /// </summary>
    private class ConfigItem
    {
        public string fieldName;
        public string value;
        public string chName;
        public string desc;
        public int categroyId;
        public bool show;
    }

    /// <summary>
    /// These give the row positions inside a config file: display names, descriptions, field names
    /// and values in rows 0 to 3. parseConfigItems ignores any later rows.
    /// </summary>
    private int _chNameIndex = 0;
    private int _descIndex = 1;
    private int _fieldIndex = 2;
    private int _valIndex = 3;

    private List<ConfigItem> _configItems;
    private SaveConfigFile _saveConfigFile;
    /// <summary>
    /// Maps a field name to its edited string. doWindow fills it and UpdateChangedItems drains it;
    /// a key here or in _itemsHasBeenUpdated draws that item in red.
    /// </summary>
    private Hashtable _itemsToBeUpdated;
    private Hashtable _itemsHasBeenUpdated;
    /// <summary>
    /// Holds the lines of config_file_list.csv. A line's index plus one is the category id given to
    /// that file's items, so this list must be filled before any config file is parsed.
    /// </summary>
    private ArrayList _categroies;

    private string _usrName = string.Empty;
    private string _pwd = string.Empty;

    private GUIStyle _normalStyle;
    private GUIStyle _changedStyle;
    private string _errorMsg;

    private bool showConfigWindow = false; 
    private bool showLogin = false;
    private Vector2 scrollpos=Vector2.zero;

    private string _appPath;

    void Start()
    {
        _appPath = "jar:file://" + Application.dataPath + "!/assets/";
        _normalStyle = new GUIStyle();
        _normalStyle.normal.textColor = Color.white;
        // The font grows with screen width: a width of 1280 gives 1280/320 + 20 = 24.
        _normalStyle.fontSize = Screen.width/320 + 20;

        _changedStyle = new GUIStyle();
        _changedStyle.normal.textColor = Color.red;
        _changedStyle.fontSize = Screen.width / 320 + 20;

        _configItems = new List<ConfigItem>();
        _saveConfigFile = new SaveConfigFile();
        _saveConfigFile.Init();
        _itemsToBeUpdated = new Hashtable();
        _itemsHasBeenUpdated = new Hashtable();
        _categroies = new ArrayList();

        // Loading at start also pushes the file values into SettingsManager, so the settings
        // follow the files before any editing.
        loadAllConfigsFromFileList();
    }

    void OnGUI()
    {
    }

    /// <summary>
    /// Lays out two labelled text fields and a button in two columns, each half the width less the
    /// margins. Both fields accept at most 15 characters.
    /// </summary>
    void doLoginWindow(int windowId)
    {
        int btnWidth = (Screen.width - 100) / 4;
        int btnHeight = Screen.height / 20;
        int txtFieldWid = (Screen.width - 80) / 2;
        int txtFieldHeight = Screen.height / 10;

        GUIStyle style = _normalStyle;
        GUI.Label(new Rect(10, 30, txtFieldWid, txtFieldHeight), "username", style);
        GUI.Label(new Rect(10, txtFieldHeight + 40, txtFieldWid, txtFieldHeight), "password", style);

        _usrName = GUI.TextField(new Rect(txtFieldWid+20, 30, txtFieldWid, txtFieldHeight), _usrName, 15);
        _pwd = GUI.TextField(new Rect(txtFieldWid + 20, txtFieldHeight + 40, txtFieldWid, txtFieldHeight), _pwd, 15);

        if (GUI.Button(new Rect(10,50+txtFieldHeight*2,btnWidth,btnHeight),"login"))
        {
        }
    }

    /// <summary>
    /// Draws the action buttons, the category filters, then a scroll view of the shown items. Each
    /// frame it compares every field's text with its previous value to detect edits.
    /// </summary>
    void doWindow(int windowId)
    {
        // press enter to update
        if (Event.current.isKey && Event.current.keyCode == KeyCode.Return)
        {
            UpdateChangedItems();
        }

        int leftMargin = 20;
        // Four buttons share the width with five margins. A width of 1280 gives (1280-100)/4 =
        // 295, which places the buttons at x 20, 335, 650 and 965.
        int btnWidth = (Screen.width - 5 * leftMargin) / 4;
        int btnHeight = Screen.height / 20;
        float posY = 10;
        float posX = leftMargin;
        if (GUI.Button(new Rect(leftMargin, posY, btnWidth, btnHeight), "Update!"))
        {
            UpdateChangedItems();
        }

        if (GUI.Button(new Rect(leftMargin * 2 + btnWidth, posY, btnWidth, btnHeight), "Reset"))
        {
            // Reset rereads every file and pushes its values back into SettingsManager, discarding
            // unapplied edits and the red markers.
            loadAllConfigsFromFileList();
        }

        if (GUI.Button(new Rect(leftMargin * 3 + btnWidth * 2, posY, btnWidth, btnHeight), "Encrypt"))
        {
            // Both Encrypt and Decrypt empty the item list shown here; it stays empty until Reset.
            saveAllConfigsFiles(true);
        }

        if (GUI.Button(new Rect(leftMargin * 4 + btnWidth * 3, posY, btnWidth, btnHeight), "Decrypt"))
        {
            saveAllConfigsFiles(false);
        }

        posY += btnHeight + 20;

        //生成所有的分类按钮
        for (int i = 0; i <= _categroies.Count; i ++ )
        {
            // Button 0 is the 'all' filter. Button i shows category i, whose name comes from list
            // line i-1, matching the categroyId given at load time.
            string categoryName = i == 0 ? "所有" : GetCategoryCHName((string)_categroies[i - 1]);
            if (GUI.Button(new Rect(posX, posY, btnWidth, btnHeight), categoryName))
            {
                showCategory(i);
            }

            // In the 1280 example, posX goes 20, 335, 650, 965, 1280. Reaching width minus margin
            // (1260) wraps to a new row, so four buttons fit per row.
            if (posX < Screen.width-leftMargin)
            {
                posX += btnWidth + leftMargin;
            }
            
            if(posX >= Screen.width - leftMargin)
            {
                posX = leftMargin;
                posY += btnHeight + 20;
            }
        }

        posY += btnHeight + 20;
        int leftPartWidth = (Screen.width - 4 * leftMargin) / 2;
        int itemHeight = Screen.height / 10;

        // The content height counts every item, hidden ones too, while the viewport ends at three
        // quarters of the screen height. The content rect starts at posY, so the item coordinates
        // below need no offset.
        scrollpos=GUI.BeginScrollView(new Rect(0,posY, Screen.width - 2*leftMargin,Screen.height*3/4-posY-10),scrollpos,new Rect(0,posY,Screen.width - 2 * leftMargin,_configItems.Count*(itemHeight+10)),false,true);

        // After any load or update, _errorMsg is an empty string rather than null, so from then on
        // a row is always reserved for it.
        if (_errorMsg != null)
        {
            GUI.Label(new Rect(leftMargin, posY, Screen.width - 2 * leftMargin, btnHeight), _errorMsg, _changedStyle);
            posY += btnHeight;
        }

        // index counts only shown items, so filtered-out items leave no gap.
        int index = 0;
        for (int i = 0; i < _configItems.Count; i ++ )
        {
            if (!_configItems[i].show)
                continue;

            GUIStyle style = _normalStyle;
            if (_itemsToBeUpdated.Contains(_configItems[i].fieldName) || _itemsHasBeenUpdated.Contains(_configItems[i].fieldName))
            {
                style = _changedStyle;
            }

            GUI.Label(new Rect(leftMargin, posY + index * (itemHeight + 10), leftPartWidth, itemHeight), _configItems[i].chName, style);
            string strOrig = _configItems[i].value;
            _configItems[i].value = GUI.TextField(new Rect(leftPartWidth + 2 * leftMargin, posY + index * (itemHeight + 10), leftPartWidth, itemHeight), _configItems[i].value, 15);
            index ++; 
            // A change in the returned text counts as an edit. Hashtable.Add throws on a key
            // already present, so a repeated edit of one field overwrites its pending value
            // instead.
            if (_configItems[i].value != strOrig)
            {
                if (_itemsToBeUpdated.Contains(_configItems[i].fieldName))
                {
                    _itemsToBeUpdated[_configItems[i].fieldName] = _configItems[i].value;
                }
                else
                {
                    _itemsToBeUpdated.Add(_configItems[i].fieldName, _configItems[i].value);
                }
            }
        }
        GUI.EndScrollView();
    }

    /// <summary>
    /// Rewrites every listed file, then the list, in the direction chosen by needEncrypt.
    /// </summary>
    private void saveAllConfigsFiles(bool needEncrypt)
    {
        _configItems.Clear();
        _itemsToBeUpdated.Clear();
        _itemsHasBeenUpdated.Clear();
        if(_categroies != null)
        {
            _categroies.Clear();
        }

        // When encrypting, the list is read as plain text. When decrypting, it is read decrypted
        // so that its file names can be used.
        loadCategoriesForEditorAndAndroid(true, !needEncrypt);
        if (needEncrypt)
        {
            // The load and save flags are always opposite, so each file is read in one form and
            // written in the other.
            _saveConfigFile.loadDecrypt = false;
            _saveConfigFile.saveEncrypt = true;
        }
        else
        {
            _saveConfigFile.loadDecrypt = true;
            _saveConfigFile.saveEncrypt = false;
        }

        for (int i = 1; i <= _categroies.Count; i++)
        {
            saveConfigFromFile(GetCategoryFileName((string)_categroies[i - 1]));
        }

        // The list is rewritten last, after its entries have been used to find the other files.
        saveConfigFromFile("config_file_list.csv");
    }

    /// <summary>
    /// Returns false for an empty name or a failed load, otherwise Save's result.
    /// saveAllConfigsFiles ignores the result, so one failing file does not stop the rest.
    /// </summary>
    private bool saveConfigFromFile(string fileName)
    {
        if(fileName == null || fileName.Length == 0)
        {
            return false;
        }

        _saveConfigFile.setBasePathAndSaveFile(_appPath, fileName);
        if(!_saveConfigFile.Load())
        {
            return false;
        }

        return _saveConfigFile.Save(null);
    }

    private void loadAllConfigsFromFileList()
    {
        _configItems.Clear();
        _itemsToBeUpdated.Clear();
        _itemsHasBeenUpdated.Clear();
        if (_categroies != null)
        {
            _categroies.Clear();
        }

        // The same needDecrypt flag applies to the list and to every config file.
        bool needDecrypt = Singleton<VarManager>.Instance.GetVar<bool>("needDecrypt");
        loadCategoriesForEditorAndAndroid(true, needDecrypt);

        // Category ids start at 1 because 0 means 'all' in showCategory.
        for (int i = 1; i <= _categroies.Count; i ++ )
        {
            loadConfigFromFile(GetCategoryFileName((string)_categroies[i - 1]), i, needDecrypt);
        }

        UpdateSettingsManager();
    }

    private void loadCategoriesForEditorAndAndroid(bool isAndroid,bool needDecrypt)
    {
        string filePath = "file://" + _appPath + "config_file_list.csv";
        if (isAndroid)
        {
            filePath = _appPath + "config_file_list.csv";
        }

        WWW www = new WWW(filePath);

        while (!www.isDone)
        {
        }
        string text = www.text;
        if (text == null || text.Length == 0)
        {
            Debug.Log("config file list: " + _appPath + "config_file_list.csv" + " not found");
		    return;
        }

        // Drops a leading byte-order mark, which would otherwise become part of the first file
        // name.
        if(text[0] == 0xFEFF)
        {
            text = text.Substring(1);
        }
        // CRLF is folded to LF so no line keeps a trailing carriage return. The empty string left
        // after a final newline is skipped below.
        text = text.Replace("\r\n", "\n");
        string[] lines = text.Split('\n');
        int lineCnt = lines.GetLength(0);

        for (int i = 0; i < lineCnt; i++)
        {
            if (string.Empty == lines[i])
            {
                continue;
            }

            if (needDecrypt)
            {
                lines[i] = _saveConfigFile.decryptLine(lines[i]);
            }

            _categroies.Add(lines[i]);
        }
    }

    /// <summary>
    /// Reads the same list line by line with File.OpenText. If opening throws, it logs and returns
    /// without adding categories.
    /// </summary>
    private void loadCategoriesForIOS(bool needDecrypt)
    {
        StreamReader sr = null;
        try
        {
            sr = File.OpenText(_appPath + "config_file_list.csv");
        }
        catch
        {
            Debug.Log("open file failed :" + _appPath + "config_file_list.csv");
            return;
        }

        string nextLine;
        while ((nextLine = sr.ReadLine()) != null)
        {
            if (string.Empty == nextLine)
            {
                continue;
            }
            
            if (needDecrypt)
            {
                nextLine = _saveConfigFile.decryptLine(nextLine);
            }

            _categroies.Add(nextLine);
        }

        sr.Close();
        sr.Dispose();
    }

    /// <summary>
    /// Skips a list line with no file name, such as one starting with a comma. It then always loads
    /// through the WWW reader.
    /// </summary>
    private void loadConfigFromFile(string fileName,int categoryId,bool needDecrypt)
    {
        if(fileName == null || fileName.Length == 0)
        {
            return;
        }

        loadConfigForEditorOrAndroid(fileName, categoryId, true,needDecrypt);
    }

    /// <summary>
    /// Turns the first four rows of a file into ConfigItems, column by column. The whole file is
    /// skipped silently if it has fewer than four rows or if the four rows differ in cell count.
    /// Commas always split cells, so a value cannot contain a comma.
    /// </summary>
    private void parseConfigItems(ArrayList arrList, int categoryId)
    {
        if(arrList != null && arrList.Count > _valIndex)
        {
            string[] cnNames = ((string)arrList[_chNameIndex]).Split(',');
            string[] descNames = ((string)arrList[_descIndex]).Split(',');
            string[] fieldVals = ((string)arrList[_valIndex]).Split(',');
            string[] fieldNames = ((string)arrList[_fieldIndex]).Split(',');

            if (cnNames.GetLength(0) == descNames.GetLength(0) && fieldVals.GetLength(0) == fieldNames.GetLength(0) && cnNames.GetLength(0) == fieldNames.GetLength(0))
            {
                int cellCnt = cnNames.GetLength(0);
                //parse csv item name

                for (int i = 1; i < cellCnt; i++)
                {
                    // Column 0 is never read. A column with an empty display name, field name or
                    // value is skipped, but an empty description is kept. For example, rows
                    // 'a,Speed', 'b,Move speed', 'c,speed' and 'd,5' give one item with fieldName
                    // speed and value 5.
                    if (cnNames[i].Length == 0 || fieldNames[i].Length == 0 || fieldVals[i].Length == 0)
                    {
                        continue;
                    }

                    ConfigItem configItem = new ConfigItem();
                    configItem.chName = cnNames[i];
                    configItem.desc = descNames[i];
                    configItem.fieldName = fieldNames[i];
                    configItem.value = fieldVals[i];
                    configItem.categroyId = categoryId;
                    configItem.show = true;
                    _configItems.Add(configItem);
                }
            }
        }
    }

    /// <summary>
    /// Reads a file like the category list: it polls WWW, strips the BOM, splits and drops empty
    /// lines, and decrypts each line if asked. It then passes the rows to parseConfigItems with the
    /// file's category id.
    /// </summary>
    private void loadConfigForEditorOrAndroid(string fileName, int categoryId,bool isAndroid,bool needDecrypt)
    {
        //load all config field item
        string filePath = "file://" + _appPath + fileName;
        if(isAndroid)
        {
            filePath = _appPath + fileName;
        }

        WWW www = new WWW(filePath);

        while (!www.isDone)
        {
        }
        string text = www.text;
        if(text == null || text.Length == 0)
        {
		    Debug.Log("config file:" + _appPath + fileName + " not found");
		    return;
        }

        if (text[0] == 0xFEFF)
        {
            text = text.Substring(1);
        }
        text = text.Replace("\r\n", "\n");
        string[] lines = text.Split('\n');
        int lineCnt = lines.GetLength(0);
        ArrayList arrList = new ArrayList();
        for (int i = 0; i < lineCnt;  i++)
        {
            if (string.Empty == lines[i])
            {
                continue;
            }
            
            if (needDecrypt)
            {
                lines[i] = _saveConfigFile.decryptLine(lines[i]);
            }
            arrList.Add(lines[i]);
        }

        parseConfigItems(arrList,categoryId);
    }

    /// <summary>
    /// If a file cannot be opened, it is skipped without any log.
    /// </summary>
    private void loadConfigForIOS(string fileName, int categoryId,bool needDecrypt)
    {
        string path = _appPath + fileName;
        StreamReader sr = null;
        try
        {
            sr = File.OpenText(path);
        }
        catch
        {
            return;
        }

        string nextLine;
        ArrayList arrList = new ArrayList();
        while ((nextLine = sr.ReadLine()) != null)
        {
            if (string.Empty == nextLine)
            {
                continue;
            }

            if (needDecrypt)
            {
                nextLine = _saveConfigFile.decryptLine(nextLine);
            }

            arrList.Add(nextLine);
        }

        parseConfigItems(arrList, categoryId);
        sr.Close();
        sr.Dispose();
    }


    /// <summary>
    /// Category 0 shows every item; any other id shows only the items loaded from that file.
    /// </summary>
    void showCategory(int categoryId)
    {
        for (int i = 0; i < _configItems.Count; i++)
        {
            _configItems[i].show = (_configItems[i].categroyId == categoryId || categoryId == 0);
        }
    }

    /// <summary>
    /// Names that are not public SettingsManager fields are ignored, and conversion errors
    /// accumulate in _errorMsg.
    /// </summary>
    private void UpdateSettingsManager()
    {
        _errorMsg = string.Empty;
        foreach (var item in _configItems)
        {
            if(hasField(item.fieldName))
            {
                setFieldValue(item.fieldName, item.value);
            }
        }
    }

    /// <summary>
    /// Keys that _HandleCheat accepts skip the reflection step; the others are written when such a
    /// field exists. If int.Parse throws inside _HandleCheat on a non-numeric value, the exception
    /// leaves before the Clear, so the pending edits stay.
    /// </summary>
    private void UpdateChangedItems()
    {
        _errorMsg = string.Empty;
        var enumerator = _itemsToBeUpdated.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if (_HandleCheat((string)enumerator.Key, (string)enumerator.Value))
                continue;

            if (hasField((string)enumerator.Key))
            {
                setFieldValue((string)enumerator.Key, enumerator.Value);
            }
            _itemsHasBeenUpdated[enumerator.Key] = _itemsHasBeenUpdated[enumerator.Value];
        }
        _itemsToBeUpdated.Clear();
    }

    public bool hasField(string fieldName)
    {
        // Type.GetField with only a name finds public fields, instance or static.
        return Singleton<SettingsManager>.Instance.GetType().GetField(fieldName) != null;
    }

    /// <summary>
    /// Writes a string into a SettingsManager field, converted to the field's type. On failure it
    /// appends a message to _errorMsg and leaves the field unchanged.
    /// </summary>
    public void setFieldValue(string field, object val)
    {
        SettingsManager setMgr = Singleton<SettingsManager>.Instance;

        string strVal = (string)val;

        // Blank or whitespace-only text is rejected before any conversion.
        if (strVal == null || strVal.Trim().Length == 0)
        {
            _errorMsg += "[error]:值不能为空;";
            return;
        }

        Type type = setMgr.GetType();

        if (val.GetType() != type.GetField(field).FieldType)
        {
            try
            {
                // For an int field, Convert.ChangeType turns '3' into 3. Text such as 'abc' throws
                // and is reported instead.
                val = Convert.ChangeType(val, type.GetField(field).FieldType);
            }
            catch
            {
                _errorMsg += "[error]" + field + ":值‘" + strVal + "’不是有效的类型;";
                return;
            }
        }

        type.GetField(field).SetValue(setMgr, val);
    }

    /// <summary>
    /// For the line 'hero.csv,Heroes' this returns 'hero.csv'. Split always yields at least one
    /// part, so any non-empty line returns its text up to the first comma.
    /// </summary>
    private string GetCategoryFileName(string category)
    {
        if (category != null && category.Length > 0)
        {
            string[] parts = category.Split(',');
            if (parts.GetLength(0) > 0)
            {
                return parts[0];
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the second comma-separated part, or null when the line has no comma.
    /// </summary>
    private string GetCategoryCHName(string category)
    {
        if (category != null && category.Length > 0)
        {
            string[] parts = category.Split(',');
            if (parts.GetLength(0) > 1)
            {
                return parts[1];
            }
        }

        return null;
    }

    /// <summary>
    /// Handles keys that change game state instead of a SettingsManager field; returning true tells
    /// UpdateChangedItems the key is done. 'diamond' sets Diamond but returns false, so it is also
    /// tried as a field.
    /// </summary>
    private bool _HandleCheat(string key, string val)
    {
        if (key == "addCoins")
        {
            _AddCoins(int.Parse(val));
            return true;
        }
        else if (key == "skipTutor")
        {
            int skip = int.Parse(val);
            _SkipTutor(skip == 1);
            return true;
        }
        else if (key == "unlockWorld")
        {
            // A value n sets WORLD_(n-1); for example, 3 sets WORLD_2 to 1.
            Singleton<VarManager>.Instance.SetVar<int>("WORLD_" + (int.Parse(val) - 1), 1);
            return true;
        }
        else if (key == "bgmGame")
        {
            // Only bgmGame restarts the music at once; the other bgm keys just store the new name.
            // An index with no mapping changes nothing but still counts as handled.
            string bgm = _BGMForIndex(int.Parse(val));
            if (bgm != null)
            {
                Singleton<SettingsManager>.Instance.bgmForGame = bgm;
                Singleton<AudioManager>.Instance.StopMusic();
                Singleton<AudioManager>.Instance.PlayMusic(Singleton<SettingsManager>.Instance.bgmForGame, 1f);
            }

            return true;
        }
        else if (key == "bgmWindStart")
        {
            string bgm = _BGMForIndex(int.Parse(val));
            if (bgm != null)
            {
                Singleton<SettingsManager>.Instance.bgmForWindStart = bgm;
            }

            return true;
        }
        else if (key == "bgmRewardStage")
        {
            string bgm = _BGMForIndex(int.Parse(val));
            if (bgm != null)
            {
                Singleton<SettingsManager>.Instance.bgmForRewardStage = bgm;
            }

            return true;
        }
        else if (key == "bgmTerminationState")
        {
            string bgm = _BGMForIndex(int.Parse(val));
            if (bgm != null)
            {
                Singleton<SettingsManager>.Instance.bgmForTerminationState = bgm;
            }

            return true;
        }
        else if (key == "bgmSpecialTowerLevel")
        {
            string bgm = _BGMForIndex(int.Parse(val));
            if (bgm != null)
            {
                Singleton<SettingsManager>.Instance.bgmForSpecialTowerLevel = bgm;
            }

            return true;
        }
        else if (key == "diamond")
        {
            Singleton<VarManager>.Instance.SetVar<int>("Diamond", int.Parse(val));
        }

        return false;
    }

    /// <summary>
    /// Maps 0 to MUSIC_GAME, 16 to WIND_STAGE_BGM, and 17 to 19 to NEW_BGM_17 through NEW_BGM_19.
    /// Every other index gives null.
    /// </summary>
    private string _BGMForIndex(int index)
    {
        if (index == 0)
        {
            return "MUSIC_GAME";
        }
        else if (index == 16)
        {
            return "WIND_STAGE_BGM";
        }
        else if ((index >= 17 && index <= 19))
        {
            return "NEW_BGM_" + index;
        }

        return null;
    }

    private void _AddCoins(int coins)
    {
        Singleton<VarManager>.Instance.AddToVar<int>("Coins", coins);
    }

    private void _SkipTutor(bool skip)
    {
        // skip==1 sets all eight flags true; any other number sets them all false.
        Singleton<VarManager>.Instance.SetVar<bool>("TUTORIAL_CONTROLS", skip);
        Singleton<VarManager>.Instance.SetVar<bool>("TUTORIAL_GOLDEN_MAGIC", skip);
        Singleton<VarManager>.Instance.SetVar<bool>("TUTORIAL_MANA", skip);
        Singleton<VarManager>.Instance.SetVar<bool>("TUTORIAL_MISSIONS", skip);
        Singleton<VarManager>.Instance.SetVar<bool>("TUTORIAL_PETRIFY_MAGIC", skip);
        Singleton<VarManager>.Instance.SetVar<bool>("TUTORIAL_SHAPE_SHIFTER_MAGIC", skip);
        Singleton<VarManager>.Instance.SetVar<bool>("TUTORIAL_TOWER_PIECE_MAGIC", skip);
        Singleton<VarManager>.Instance.SetVar<bool>("TUTORIAL_ENDLESS", skip);
    }
}
