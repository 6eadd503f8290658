/*
 * Base for the parsed configuration items: it holds the item kind, a valid flag and the access
 * level that the derived parameter and table parsers set. Clone copies these three fields from
 * another item.
 */
using NEO2G_programmer.Utilities;

namespace NEO2G_programmer.NEOProgrammerConfiguration
{
    public class ProgrammerTop
    {
        //controll parameters

        public enum ParameterItemType { NONE, TAB, TABLE, LISTBOX, PARAMETER }
        public ParameterItemType parameterType;
        //some common parameters
        public bool valid;
        private PassWord.AccessRightType _accessLevel;
        /// <summary>
        /// Defaults to NONE; the derived ReadData methods set it through
        /// PassWord.TranslateAccessLevel.
        /// </summary>
        public PassWord.AccessRightType AccessLevel
        {
            get
            {
                return _accessLevel;
            }
            set
            {
                _accessLevel = value;
            }
        }
        public ProgrammerTop()
        {
            parameterType = ParameterItemType.NONE;
            valid = false;
            this.AccessLevel = NEO2G_programmer.Utilities.PassWord.AccessRightType.NONE;
        }
        public void Clone(ProgrammerTop orig)
        {
            this._accessLevel = orig._accessLevel;
            this.parameterType = orig.parameterType;
            this.valid = orig.valid;
        }
    }
}
