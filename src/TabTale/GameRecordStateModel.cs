namespace TabTale
{
    /// <summary>
    /// Reads and writes the game's record; every change is saved at once.
    /// </summary>
    public class GameRecordStateModel : StateModel<GameRecordData>
    {
        public int DurationTime
        {
            get { return _data.m_DurationTime; }
            set { _data.m_DurationTime = value; Save(); }
        }

        public int SceneEntryCount
        {
            get { return _data.m_SceneEntryCount; }
            set { _data.m_SceneEntryCount = value; Save(); }
        }

        public void SetData(string key, object value)
        {
            _data.m_Data[key] = value.ToString();
            Save();
        }

        /// <summary>
        /// Empty when the key was never set.
        /// </summary>
        public string GetString(string key)
        {
            string value;
            return _data.m_Data.TryGetValue(key, out value) ? value : string.Empty;
        }

        public bool GetBool(string key)
        {
            bool value;
            return bool.TryParse(GetString(key), out value) && value;
        }

        public int GetInt(string key)
        {
            int value;
            return int.TryParse(GetString(key), out value) ? value : 0;
        }

        /// <summary>
        /// A guide is shown until it is turned off.
        /// </summary>
        public bool GetGuideEnable(string key)
        {
            bool value;
            return !bool.TryParse(GetString(key), out value) || value;
        }

        public void SetGuideEnable(string key, bool enable)
        {
            SetData(key, enable);
        }
    }
}
