/*
 * Stores a character type and a clothes list as one semicolon-joined string, and converts both to
 * and from JSON with LitJson. GetRecordClothesList and GetRecordCharacterType turn the stored
 * strings back into typed values.
 */
using System.Collections;
using System.Collections.Generic;

using LitJson;

using UnityEngine;

namespace TabTale.Zenmenia {
    public class TallenorCharacterRecordData {
        public string characterType = string.Empty;
        public string clothesContentString = string.Empty;

        public TallenorCharacterRecordData () {
        }

        /// <summary>
        /// Keys missing from the JSON fall back to "None" for the type and an empty string for the
        /// clothes.
        /// </summary>
        public TallenorCharacterRecordData (string pRecordData) {
            JsonData jsonData = JsonMapper.ToObject (pRecordData);

            this.characterType = ((IDictionary)jsonData).Contains ("characterType") ? (string)jsonData ["characterType"] : "None";
            this.clothesContentString = ((IDictionary)jsonData).Contains ("clothesContentString") ? (string)jsonData ["clothesContentString"] : string.Empty;
        }

        /// <summary>
        /// Each item gets a leading ';', so ["a","b"] becomes ";a;b".
        /// </summary>
        public TallenorCharacterRecordData (string pType, List<string> pClothesContent) {
            this.characterType = pType;
            this.clothesContentString = string.Empty;
            foreach (string clothesString in pClothesContent) {
                this.clothesContentString += ";" + clothesString;
            }
        }

        public string ToJsonString () {
            return JsonMapper.ToJson (this);
        }

        /// <summary>
        /// Empty pieces are dropped, so ";a;b" gives back ["a","b"] and an empty string gives an
        /// empty list.
        /// </summary>
        public List<string> GetRecordClothesList () {
            List<string> result = new List<string> ();

            string[] clothesStrArr = clothesContentString.Split (';');
            for (int i = 0; i < clothesStrArr.Length; i++) {
                if (string.IsNullOrEmpty (clothesStrArr [i])) {
                    continue;
                }

                result.Add (clothesStrArr [i]);
            }

            return result;
        }

        /// <summary>
        /// Enum.Parse throws if characterType does not name a GameCharacterTypes value.
        /// </summary>
        public GameCharacterTypes GetRecordCharacterType () {
            return (GameCharacterTypes)System.Enum.Parse (typeof(GameCharacterTypes), characterType);
        }
    }
}
