/*
 * Tracks a trial period and a registration state by keeping a start date and a user name in three
 * places: a set of current-user registry values and two XML stores reached through the Xml helper.
 * CheckSerialStatus is the entry point. It checks which stores and keys exist, seeds all three
 * with today's date when none exist, and otherwise takes the start date and user from the first
 * store that has them and fills in only what is missing. It then sets all three dates to the
 * earliest one and reads P5 to decide the registered state, or else derives the days left in a
 * 30-day window. In the registry, the date is kept as eight substituted digit characters spread
 * over P2, P4 and P8, so DateCoding, RegistryToConvertDate, DateDeCoding and the two character
 * maps must stay in step.
 */
using System;
using System.Reflection;
using System.Collections;

using NtCom.NtModule;

namespace InfoManager
{
    public class Serial
    {
        /// <summary>
        /// One instance of each helper is created per Serial object and shared by every method, so
        /// all reads and writes of the registry and both XML stores in one status check go through
        /// the same objects.
        /// </summary>
        Xml xml = new Xml();
        NtString ntString = new NtString();
        Registry registry = new Registry();

        /// <summary>
        /// Holds a date split into its eight yyyyMMdd digits, each already passed through
        /// strCoding, so one field holds one substituted character.
        /// </summary>
        public class ConvertDate
        {
            /// <summary>
            /// Y1 to Y4 are the year digits in order, M1 and M2 the month digits and D1 and D2 the
            /// day digits, as DateCoding fills them from the string positions 0 to 7.
            /// </summary>
            public string Y1;
            public string Y2;
            public string Y3;
            public string Y4;
            public string M1;
            public string M2;
            public string D1;
            public string D2;
        }

        #region クラスプロパティ

        /// <summary>
        /// Registered is set only when P5 passes CheckRegistStatus; NoRegisterLimit means fewer
        /// than 30 days have passed; NoRegisterOver covers 30 or more days, a start date in the
        /// future, and any exception in CheckSerialStatus.
        /// </summary>
        public enum RegistryStatus
        {
            NoRegisterOver,
            NoRegisterLimit,
            Registered,
        }

        /// <summary>
        /// Written only by CheckSerialStatus, which also returns it, so it is meaningful only after
        /// that call.
        /// </summary>
        public RegistryStatus CI_RegistryStatus { get; set; }

        /// <summary>
        /// Days left in the 30-day window, updated only on the unregistered path of
        /// CheckSerialStatus; when the product is registered it keeps its earlier value, which is 0
        /// on a new object.
        /// </summary>
        private int RemainDate = 0;
        public int CI_RemainDate
        {
            get { return RemainDate; }
            set { RemainDate = value; }
        }

        #endregion

        /// <summary>
        /// 変換された日付情報を再変換し日付データかどうか判断する。
        /// </summary>
        /// <param name="cd">変換日付情報クラス</param>
        /// <returns>判定結果</returns>
        private bool DateDeCodingCheck(ConvertDate cd)
        {
            try
            {
                string _DateStr = string.Empty;
                string _CheckString = string.Empty;

                // Reads the fields in Y1..Y4, M1, M2, D1, D2 order, so the decoded digits rebuild
                // a yyyyMMdd string.
                for (int i = 0; i < 8; i++)
                {
                    switch (i)
                    {
                        case 0: _CheckString = cd.Y1; break;
                        case 1: _CheckString = cd.Y2; break;
                        case 2: _CheckString = cd.Y3; break;
                        case 3: _CheckString = cd.Y4; break;
                        case 4: _CheckString = cd.M1; break;
                        case 5: _CheckString = cd.M2; break;
                        case 6: _CheckString = cd.D1; break;
                        case 7: _CheckString = cd.D2; break;
                    }
                    // strDeCoding returns an empty string for any character outside its map, and
                    // also for null, so a bad field makes the string shorter than eight characters
                    // and the parse below fails instead of throwing.
                    _DateStr = _DateStr + strDeCoding(_CheckString);
                }

                // TryParseExact also rejects eight valid digits that form no real date, for
                // example a month of 13, so both a missing field and an impossible date return
                // false.
                DateTime _ChkDateTime = new DateTime();

                //日付判定
                if (DateTime.TryParseExact(_DateStr, "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out _ChkDateTime))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and falls through to the final return false, so callers
                // treat it as an undecodable date.
                InfoManagerLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            return false;
        }

        /// <summary>
        /// 日付データを変換した日付情報を作成する。年月日の順番で作成されるので、それぞれのレジストリやXMLに記録して使用する
        /// </summary>
        /// <param name="dt">変換対象日付</param>
        /// <returns>変換日付情報</returns>
        private ConvertDate DateCoding(DateTime dt)
        {
            ConvertDate _ret = new ConvertDate();

            try
            {
                // The fixed yyyyMMdd format always gives eight digits, so the loop below always
                // fills all eight fields.
                string _Value = dt.ToString("yyyyMMdd");
                string _CodeStr = string.Empty;
                for (int i = 0; i < _Value.Length; i++)
                {
                    // Each single digit goes through strCoding, and the index picks the field:
                    // index 0 to 3 are year digits, 4 and 5 month digits, 6 and 7 day digits.
                    _CodeStr = strCoding(_Value.Substring(i, 1));
                    switch (i)
                    {
                        case 0: _ret.Y1 = _CodeStr; break;
                        case 1: _ret.Y2 = _CodeStr; break;
                        case 2: _ret.Y3 = _CodeStr; break;
                        case 3: _ret.Y4 = _CodeStr; break;
                        case 4: _ret.M1 = _CodeStr; break;
                        case 5: _ret.M2 = _CodeStr; break;
                        case 6: _ret.D1 = _CodeStr; break;
                        case 7: _ret.D2 = _CodeStr; break;
                    }
                }
            }
            catch (Exception ex)
            {
                InfoManagerLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

            // If an exception occurred, the fields not yet filled stay null, and the partly filled
            // object is still returned.
            return _ret;
        }

        /// <summary>
        /// 変換日付情報から日付を作り出す。
        /// </summary>
        /// <param name="cd">変換日付情報</param>
        /// <returns>変換された日付</returns>
        private DateTime DateDeCoding(ConvertDate cd)
        {
            // DateTime.Now is the fallback result, so a decode or parse failure yields the current
            // date and time rather than an exception.
            DateTime _ret = DateTime.Now;
            try
            {
                string _DateStr = string.Empty;
                string _DecodeStr = string.Empty;

                for (int i = 0; i < 8; i++)
                {
                    switch (i)
                    {
                        case 0: _DecodeStr = cd.Y1; break;
                        case 1: _DecodeStr = cd.Y2; break;
                        case 2: _DecodeStr = cd.Y3; break;
                        case 3: _DecodeStr = cd.Y4; break;
                        case 4: _DecodeStr = cd.M1; break;
                        case 5: _DecodeStr = cd.M2; break;
                        case 6: _DecodeStr = cd.D1; break;
                        case 7: _DecodeStr = cd.D2; break;
                    }
                    // Concatenates the decoded digits in year, month, day order; an unknown or
                    // null field adds nothing, so the string comes out shorter and ParseExact
                    // throws.
                    _DateStr = _DateStr + strDeCoding(_DecodeStr);
                }
                // ParseExact throws on a malformed string; the catch below logs it and the
                // DateTime.Now fallback is returned. CheckSerialStatus then computes Today minus
                // that value, which is a negative fraction of a day whose Days is 0, giving 30
                // days remaining.
                _ret = DateTime.ParseExact(_DateStr, "yyyyMMdd", null);
            }
            catch (Exception ex)
            {
                InfoManagerLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

            return _ret;
        }

        /// <summary>
        /// 文字列を暗号化する。
        /// </summary>
        /// <param name="str">変換対象文字列</param>
        /// <returns>変換された文字列</returns>
        private string strCoding(string str)
        {
            // Any input that is not a single digit from 0 to 9 matches no case and yields an empty
            // string.
            string _ret = string.Empty;

            try
            {
                // Maps each digit to one fixed character; strDeCoding holds the exact reverse
                // table, so a change to one table must be made in the other too.
                switch (str)
                {
                    case "0": _ret = "J"; break;
                    case "1": _ret = "%"; break;
                    case "2": _ret = "8"; break;
                    case "3": _ret = "m"; break;
                    case "4": _ret = "P"; break;
                    case "5": _ret = "@"; break;
                    case "6": _ret = "6"; break;
                    case "7": _ret = "S"; break;
                    case "8": _ret = "<"; break;
                    case "9": _ret = "p"; break;
                }
            }
            catch (Exception ex)
            {
                InfoManagerLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

            return _ret;
        }

        /// <summary>
        /// 文字列を複合化する。
        /// </summary>
        /// <param name="str">変換対象文字列</param>
        /// <returns>変換された文字列</returns>
        private string strDeCoding(string str)
        {
            // Any character outside the map, and also null because a switch on a null string
            // matches no case, yields an empty string.
            string _ret = string.Empty;
            try
            {
                // Reverse of the strCoding table: each stored character maps back to the digit it
                // was made from.
                switch (str)
                {
                    case "J": _ret = "0"; break;
                    case "%": _ret = "1"; break;
                    case "8": _ret = "2"; break;
                    case "m": _ret = "3"; break;
                    case "P": _ret = "4"; break;
                    case "@": _ret = "5"; break;
                    case "6": _ret = "6"; break;
                    case "S": _ret = "7"; break;
                    case "<": _ret = "8"; break;
                    case "p": _ret = "9"; break;
                }
            }
            catch (Exception ex)
            {
                InfoManagerLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

            return _ret;
        }

        /// <summary>
        /// 製品登録状態を確認する。
        /// </summary>
        /// <returns>製品登録状態</returns>
        public RegistryStatus CheckSerialStatus()
        {
            try
            {
                // Existence flags start true and are cleared below: _Registry, _XmlIMCExist and
                // _XmlUIExist record whether each store exists at all, while the CheckOK flags
                // record whether every expected key in that store is present.
                string _RegValue = string.Empty;
                bool _Registry = true;
                bool _RegistryCheckOK = true;
                bool _XmlUICheckOK = true;
                bool _XmlIMCCheckOK = true;
                bool _RegistryDateDecodeOK = true;
                bool _XmlUIExist = true;
                bool _XmlIMCExist = true;
                bool _RegistryDateCheck = true;
                // Each list collects the names of the keys missing from one store; later only
                // those keys are rewritten, so values that are already present are not
                // overwritten.
                ArrayList _RegistryNoExistList = new ArrayList();
                ArrayList _IMCNoExistList = new ArrayList();
                ArrayList _UINoExistList = new ArrayList();
                ConvertDate _ConvertDate = new ConvertDate();

                //レジストリがあれば
                if (registry.CheckRegistryKeyExists_CURRENT_USER())
                {
                    //レジストリに管理情報が全て登録されていればバッチを通す。１つでも登録されていなければ今回登録とみなす
                    _Registry = true;
                    // _RegistryDateCheck stays true only if P2, P4 and P8 all exist, because the
                    // date can be decoded only from all three together.
                    _RegistryDateCheck = true;

                    //P1
                    if (!registry.CheckRegistryDataExists_CURRENT_USER("P1"))
                    {
                        // P1, P3, P5, P6, P7, P9, PA and PB only mark the registry as incomplete;
                        // the date parts P2, P4 and P8 also clear _RegistryDateCheck.
                        _RegistryNoExistList.Add("P1"); _RegistryCheckOK = false;
                    }

                    //P2
                    if (!registry.CheckRegistryDataExists_CURRENT_USER("P2"))
                    {
                        _RegistryNoExistList.Add("P2"); _RegistryCheckOK = false; _RegistryDateCheck = false;
                    }

                    //P3
                    if (!registry.CheckRegistryDataExists_CURRENT_USER("P3"))
                    {
                        _RegistryNoExistList.Add("P3"); _RegistryCheckOK = false;
                    }

                    //P4
                    if (!registry.CheckRegistryDataExists_CURRENT_USER("P4"))
                    {
                        _RegistryNoExistList.Add("P4"); _RegistryCheckOK = false; _RegistryDateCheck = false;
                    }

                    //P5
                    if (!registry.CheckRegistryDataExists_CURRENT_USER("P5"))
                    {
                        _RegistryNoExistList.Add("P5"); _RegistryCheckOK = false;
                    }

                    //P6
                    if (!registry.CheckRegistryDataExists_CURRENT_USER("P6"))
                    {
                        _RegistryNoExistList.Add("P6"); _RegistryCheckOK = false;
                    }

                    //P7
                    if (!registry.CheckRegistryDataExists_CURRENT_USER("P7"))
                    {
                        _RegistryNoExistList.Add("P7"); _RegistryCheckOK = false;
                    }

                    //P8
                    if (!registry.CheckRegistryDataExists_CURRENT_USER("P8"))
                    {
                        _RegistryNoExistList.Add("P8"); _RegistryCheckOK = false; _RegistryDateCheck = false;
                    }

                    //P9
                    if (!registry.CheckRegistryDataExists_CURRENT_USER("P9"))
                    {
                        _RegistryNoExistList.Add("P9"); _RegistryCheckOK = false;
                    }

                    //PA
                    if (!registry.CheckRegistryDataExists_CURRENT_USER("PA"))
                    {
                        _RegistryNoExistList.Add("PA"); _RegistryCheckOK = false;
                    }

                    //PB
                    if (!registry.CheckRegistryDataExists_CURRENT_USER("PB"))
                    {
                        _RegistryNoExistList.Add("PB"); _RegistryCheckOK = false;
                    }

                    // The date is tested only when all three parts exist, so RegistryToConvertDate
                    // is not given partial data from this branch.
                    if (_RegistryDateCheck)
                    {
                        // The three values are passed as P2, P4, P8, which RegistryToConvertDate
                        // takes as its P1, P2, P3 parameters.
                        _ConvertDate = RegistryToConvertDate(registry.ReadRegistry_CURRENT_USER("P2"), registry.ReadRegistry_CURRENT_USER("P4"), registry.ReadRegistry_CURRENT_USER("P8"));
                        //アップデートプログラム平文化前の状態をチェック
                        if (!DateDeCodingCheck(_ConvertDate))
                        {
                            // These three keys could not already be in the list, since all of them
                            // existed to reach this check, so no duplicates are added; listing
                            // them makes the repair loop rewrite the date.
                            _RegistryNoExistList.Add("P2"); _RegistryNoExistList.Add("P4"); _RegistryNoExistList.Add("P8");
                            _RegistryCheckOK = false; _RegistryDateDecodeOK = false;
                        }
                    }
                }
                else
                {
                    // A missing registry key means the whole registry set is rewritten later,
                    // using the chosen start date.
                    _Registry = false;
                }

                //XMLがあれば
                if (xml.CheckXmlKeyExists_IMC_DLL())
                {
                    // Only the DATE and USER keys are checked in each XML store, and each missing
                    // one is noted for repair.
                    _XmlIMCExist = true;

                    //DATE
                    if (!xml.CheckXmlKeyExists_IMC_DLL("DATE"))
                    {
                        _IMCNoExistList.Add("DATE"); _XmlIMCCheckOK = false;
                    }

                    //USER
                    if (!xml.CheckXmlKeyExists_IMC_DLL("USER"))
                    {
                        _IMCNoExistList.Add("USER"); _XmlIMCCheckOK = false;
                    }
                }
                else
                {
                    // When the IMC_DLL store is missing, SetRegistryData_IMC_DLL_XML rebuilds it
                    // later, with the placeholder user rather than the chosen user.
                    _XmlIMCExist = false;
                }

                //XMLがあれば
                if (xml.CheckXmlKeyExists_UI_NT())
                {
                    _XmlUIExist = true;

                    //DATE
                    if (!xml.CheckXmlKeyExists_UI_NT("DATE"))
                    {
                        _UINoExistList.Add("DATE"); _XmlUICheckOK = false;
                    }

                    //USER
                    if (!xml.CheckXmlKeyExists_UI_NT("USER"))
                    {
                        _UINoExistList.Add("USER"); _XmlUICheckOK = false;
                    }
                }
                else
                {
                    _XmlUIExist = false;
                }

                // Used only in the first-run branch below; the other branch works with _StartDate.
                DateTime _Today = new DateTime();

                //すべての管理情報がなければ
                if (!_Registry && !_XmlIMCExist && !_XmlUIExist)
                {
                    // First run: no store exists, so all three are written with today's date and
                    // the placeholder user.
                    _Today = DateTime.Today;
                    SetRegistryData_CURRENT_USER(_Today);
                    SetRegistryData_IMC_DLL_XML(_Today);
                    SetRegistryData_UI_NT_XML(_Today);
                }
                else
                {
                    //どれかの情報はあるのである情報を元に管理情報を作成する
                    DateTime _StartDate = new DateTime();
                    // The start date is taken from the first usable source in this order:
                    // decodable registry date, then the IMC_DLL XML DATE, then the UI_NT XML DATE,
                    // then today.
                    bool _StartDateOK = false;
                    string _User = string.Empty;
                    bool _UserOK = false;

                    //起動日数決定
                    //レジストリ情報がある状態でP2、P4、P8がある
                    if (_Registry)
                    {
                        // _RegistryDateDecodeOK is cleared only when the decode check above ran
                        // and failed, so an undecodable registry date hands the choice to the XML
                        // stores.
                        if (_RegistryDateDecodeOK && !_StartDateOK)
                        {
                            _ConvertDate = RegistryToConvertDate(registry.ReadRegistry_CURRENT_USER("P2"), registry.ReadRegistry_CURRENT_USER("P4"), registry.ReadRegistry_CURRENT_USER("P8"));
                            _StartDate = DateDeCoding(_ConvertDate);
                            _StartDateOK = true;
                        }
                    }
                    if (_XmlIMCExist && !_StartDateOK)
                    {
                        // DateTime.TryParse reads the yyyy/MM/dd text written by this class using
                        // the current culture; on failure _StartDate is reset to its default, and
                        // the next source is tried.
                        if (DateTime.TryParse(xml.ReadXml_IMC_DLL("DATE"), out _StartDate))
                        {
                            _StartDateOK = true;
                        }
                    }
                    if (_XmlUIExist && !_StartDateOK)
                    {
                        if (DateTime.TryParse(xml.ReadXml_UI_NT("DATE"), out _StartDate))
                        {
                            _StartDateOK = true;
                        }
                    }

                    //起動日数決定できなかったら、起動日は今日
                    if (!_StartDateOK)
                    {
                        // With no usable date anywhere, the trial starts today, so the full 30
                        // days remain.
                        _StartDate = DateTime.Today;
                    }

                    //登録ユーザー決定
                    _User = string.Empty;
                    _UserOK = false;

                    // The user name follows a similar order: PB in the registry, then USER in the
                    // IMC_DLL XML, then in the UI_NT XML, with the !_UserOK test keeping the first
                    // one found.
                    if (_Registry)
                    {
                        if (registry.CheckRegistryDataExists_CURRENT_USER("PB") && !_UserOK)
                        {
                            _User = registry.ReadRegistry_CURRENT_USER("PB");
                            _UserOK = true;
                        }
                    }
                    if (_XmlIMCExist)
                    {
                        if (xml.CheckXmlKeyExists_IMC_DLL("USER") && !_UserOK)
                        {
                            _User = xml.ReadXml_IMC_DLL("USER");
                            _UserOK = true;
                        }
                    }
                    if (_XmlUIExist)
                    {
                        if (xml.CheckXmlKeyExists_UI_NT("USER") && !_UserOK)
                        {
                            _User = xml.ReadXml_UI_NT("USER");
                            _UserOK = true;
                        }
                    }

                    //UserNameが決定できなければ"User"にする
                    if (!_UserOK)
                    {
                        // This fallback is used only when no store has a user entry; it differs
                        // from the placeholder written by the Set methods.
                        _User = "User";
                    }

                    // A missing registry is rebuilt in full by SetRegistryData_CURRENT_USER, which
                    // writes the placeholder user into PB, not _User.
                    if (!_Registry)
                    {
                        SetRegistryData_CURRENT_USER(_StartDate);
                    }
                    else
                    {
                        // When the registry exists but is incomplete, only the keys in
                        // _RegistryNoExistList are rewritten.
                        if (!_RegistryCheckOK)
                        {
                            //すべての暗号情報 Only Update is Check SUBHARD_KEY
                            bool _SubHardKeyChkOk = false;
                            string _SubHardKeyCheckStr = string.Empty;
                            // A key listed here is missing or, for P2, P4 and P8, undecodable;
                            // each case writes only that key, except the date parts, which are
                            // written together after the loop.
                            foreach (string _RegKey in _RegistryNoExistList)
                            {
                                //起動日やユーザーネーム、サブハードキー情報はのぞき暗号情報はUpdateしない
                                switch (_RegKey)
                                {
                                    // Each of P2, P4 and P8 holds digits of year, month and day,
                                    // so one missing part means all three must be rewritten from
                                    // the same date.
                                    case "P2":
                                    case "P4":
                                    case "P8":
                                        _SubHardKeyChkOk = true;
                                        break;
                                    case "P1":
                                    case "P3":
                                    case "P6":
                                    case "P7":
                                    case "P9":
                                    case "PA":
                                        // The other filler keys are refilled with a value from
                                        // ntString.CreateRandomData, the same call that
                                        // SetRegistryData_CURRENT_USER uses for them.
                                        registry.WriteRegistry_CURRENT_USER(_RegKey, ntString.CreateRandomData("8t$J%mP@6RSB<p"));
                                        break;
                                    case "PB":
                                        // A missing PB gets the user name chosen above, so the
                                        // user is kept across a repair.
                                        registry.WriteRegistry_CURRENT_USER(_RegKey, _User);
                                        break;
                                    case "P5":
                                        _SubHardKeyCheckStr = string.Empty;
                                        // Rebuilds the same four-character value that
                                        // SetRegistryData_CURRENT_USER writes to P5, one character
                                        // at a time.
                                        _SubHardKeyCheckStr = _SubHardKeyCheckStr + "R";
                                        _SubHardKeyCheckStr = _SubHardKeyCheckStr + "$";
                                        _SubHardKeyCheckStr = _SubHardKeyCheckStr + "t";
                                        _SubHardKeyCheckStr = _SubHardKeyCheckStr + "B";
                                        registry.WriteRegistry_CURRENT_USER(_RegKey, _SubHardKeyCheckStr);
                                        break;
                                }
                            }
                            // The date is written here, after the loop, so P2, P4 and P8 are
                            // written once even when all three were listed.
                            if (_SubHardKeyChkOk)
                            {
                                // Same layout as SetRegistryData_CURRENT_USER: P2 = Y3 M2, P4 = M1
                                // Y2 D1, P8 = D2 Y1 Y4, which RegistryToConvertDate reverses
                                // position by position.
                                _ConvertDate = DateCoding(_StartDate);
                                registry.WriteRegistry_CURRENT_USER("P2", _ConvertDate.Y3 + _ConvertDate.M2);
                                registry.WriteRegistry_CURRENT_USER("P4", _ConvertDate.M1 + _ConvertDate.Y2 + _ConvertDate.D1);
                                registry.WriteRegistry_CURRENT_USER("P8", _ConvertDate.D2 + _ConvertDate.Y1 + _ConvertDate.Y4);
                            }
                        }
                    }

                    // Same repair pattern as the registry: rebuild the whole store if it is
                    // missing, otherwise write only the missing DATE or USER keys.
                    if (!_XmlIMCExist)
                    {
                        SetRegistryData_IMC_DLL_XML(_StartDate);
                    }
                    else
                    {
                        if (!_XmlIMCCheckOK)
                        {
                            foreach (string _XmlKey in _IMCNoExistList)
                            {
                                switch (_XmlKey)
                                {
                                    case "DATE":
                                        // DATE is stored as yyyy/MM/dd text, the form that the
                                        // later DateTime.TryParse calls read back.
                                        xml.WriteXml_IMC_DLL(_XmlKey, _StartDate.ToString("yyyy/MM/dd")); break;
                                    case "USER":
                                        xml.WriteXml_IMC_DLL(_XmlKey, _User); break;
                                }
                            }
                        }
                    }

                    // The UI_NT store follows the same rules as IMC_DLL.
                    if (!_XmlUIExist)
                    {
                        SetRegistryData_UI_NT_XML(_StartDate);
                    }
                    else
                    {
                        if (!_XmlUICheckOK)
                        {
                            foreach (string _XmlKey in _UINoExistList)
                            {
                                switch (_XmlKey)
                                {
                                    case "DATE":
                                        xml.WriteXml_UI_NT(_XmlKey, _StartDate.ToString("yyyy/MM/dd")); break;
                                    case "USER":
                                        xml.WriteXml_UI_NT(_XmlKey, _User); break;
                                }
                            }
                        }
                    }
                }

                // At this point all three stores have a date, either one already present or one
                // written above.
                DateTime _RegDate = new DateTime();
                DateTime _XmlIMCDate = new DateTime();
                DateTime _XmlUIDate = new DateTime();

                //日付、ユーザー管理は３カ所で行っているので、いずれかの管理情報が更新されていな状態であること。

                //最も古い日付情報を抽出し指定された場所へ書き込む
                _ConvertDate = RegistryToConvertDate(registry.ReadRegistry_CURRENT_USER("P2"), registry.ReadRegistry_CURRENT_USER("P4"), registry.ReadRegistry_CURRENT_USER("P8"));
                // If the registry date cannot be decoded, DateDeCoding returns the current date
                // and time, which then takes part in the comparison below.
                _RegDate = DateDeCoding(_ConvertDate);
                // A DATE that fails to parse leaves DateTime.MinValue, which then counts as the
                // earliest of the three and is written everywhere.
                DateTime.TryParse(xml.ReadXml_IMC_DLL("DATE"), out _XmlIMCDate);
                DateTime.TryParse(xml.ReadXml_UI_NT("DATE"), out _XmlUIDate);

                //１つでも不一致があれば
                if (_RegDate != _XmlIMCDate || _XmlIMCDate != _XmlUIDate)
                {
                    // Starts from the registry date and replaces it with any smaller XML date, so
                    // _NewestDate ends up holding the minimum of the three. If the dates were 10,
                    // 5 and 8 days ago, the one 10 days ago is kept.
                    DateTime _NewestDate = _RegDate;

                    //最も古い日付になるように３つを比較
                    if (_NewestDate > _XmlIMCDate)
                    {
                        _NewestDate = _XmlIMCDate;
                    }
                    if (_NewestDate > _XmlUIDate)
                    {
                        _NewestDate = _XmlUIDate;
                    }

                    //最も古い日付で更新
                    _ConvertDate = DateCoding(_NewestDate);
                    // All three stores get the same earliest date, so the next call finds them
                    // equal and skips this block.
                    registry.WriteRegistry_CURRENT_USER("P2", _ConvertDate.Y3 + _ConvertDate.M2);
                    registry.WriteRegistry_CURRENT_USER("P4", _ConvertDate.M1 + _ConvertDate.Y2 + _ConvertDate.D1);
                    registry.WriteRegistry_CURRENT_USER("P8", _ConvertDate.D2 + _ConvertDate.Y1 + _ConvertDate.Y4);
                    xml.WriteXml_IMC_DLL("DATE", _NewestDate.ToString("yyyy/MM/dd"));
                    xml.WriteXml_UI_NT("DATE", _NewestDate.ToString("yyyy/MM/dd"));
                }

                //最新のユーザー名に置き換えて管理情報をアップデートする
                xml.WriteUserInfoXML_IMC_DLL(xml.ReadUserInfoXML_IMC_DLL());
                xml.WriteUserInfoXML_UI_NT(xml.ReadUserInfoXML_UI_NT());

                // P5 alone decides the registered state; the dates are still repaired above even
                // when the product is registered.
                _RegValue = registry.ReadRegistry_CURRENT_USER("P5");
                //レジストリに登録情報があれば
                if (CheckRegistStatus(_RegValue))
                {
                    // When registered, RemainDate is not changed.
                    CI_RegistryStatus = RegistryStatus.Registered;
                }
                else
                {
                    //起動日数を算出
                    _ConvertDate = RegistryToConvertDate(registry.ReadRegistry_CURRENT_USER("P2"), registry.ReadRegistry_CURRENT_USER("P4"), registry.ReadRegistry_CURRENT_USER("P8"));
                    // The date is read back from the registry after the reconciliation above, so
                    // it is the earliest of the three stored dates.
                    DateTime _CreatedDate = DateDeCoding(_ConvertDate);
                    // Whole days elapsed since the start date. RemainDate becomes 30 minus this:
                    // 12 days elapsed gives 18 days left and NoRegisterLimit; 30 days gives 0 left
                    // and NoRegisterOver; a start date 2 days in the future gives -2, 32 left and
                    // NoRegisterOver.
                    int _RemainDate = (DateTime.Today - _CreatedDate).Days;

                    //残り使用可能残数を格納
                    RemainDate = 30 - _RemainDate;

                    //経過日数が30以上、あるいは0未満の場合は使用不可
                    if (_RemainDate >= 30 || _RemainDate < 0)
                    {
                        // A negative elapsed count also lands here, so a start date later than
                        // today counts as expired.
                        CI_RegistryStatus = RegistryStatus.NoRegisterOver;
                    }
                    else
                    {
                        CI_RegistryStatus = RegistryStatus.NoRegisterLimit;
                    }
                }
            }
            catch (Exception ex)
            {
                InfoManagerLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
                // Any failure anywhere in the check is reported as expired, and this value is what
                // the method returns.
                CI_RegistryStatus = RegistryStatus.NoRegisterOver;
            }
            return CI_RegistryStatus;
        }

        /// <summary>
        /// レジストリから変換日付情報の情報を作成する。
        /// </summary>
        /// <param name="P1">年</param>
        /// <param name="P2">月</param>
        /// <param name="P3">日</param>
        /// <returns>変換日付情報</returns>
        private ConvertDate RegistryToConvertDate(string P1, string P2, string P3)
        {
            // Reverses the P2, P4, P8 layout: P1 holds two characters (Y3, M2), P2 and P3 hold
            // three each (M1, Y2, D1 and D2, Y1, Y4).
            ConvertDate _ret = new ConvertDate();

            try
            {
                // A value shorter than expected makes Substring throw; the fields not yet set stay
                // null, and DateDeCodingCheck then reports the date as undecodable.
                _ret.Y1 = P3.Substring(1, 1);
                _ret.Y2 = P2.Substring(1, 1);
                _ret.Y3 = P1.Substring(0, 1);
                _ret.Y4 = P3.Substring(2, 1);
                _ret.M1 = P2.Substring(0, 1);
                _ret.M2 = P1.Substring(1, 1);
                _ret.D1 = P2.Substring(2, 1);
                _ret.D2 = P3.Substring(0, 1);
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, so callers always get an object back, possibly with
                // null fields.
                InfoManagerLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }

            return _ret;
        }

        /// <summary>
        /// レジストリに日付情報を作成する。
        /// </summary>
        /// <param name="dt">更新日付</param>
        private void SetRegistryData_CURRENT_USER(DateTime dt)
        {
            try
            {
                ConvertDate _ConvertDate = new ConvertDate();
                // The date is coded once, and its eight characters are spread over P2, P4 and P8
                // below.
                _ConvertDate = DateCoding(dt);

                // P1, P3, P6, P7, P9 and PA get values from ntString.CreateRandomData and are not
                // read back by this class except to check that they exist.
                registry.WriteRegistry_CURRENT_USER("P1", ntString.CreateRandomData("8t$J%mP@6RSB<p"));
                // The layout must match RegistryToConvertDate and the two repair writes in
                // CheckSerialStatus.
                registry.WriteRegistry_CURRENT_USER("P2", _ConvertDate.Y3 + _ConvertDate.M2);
                registry.WriteRegistry_CURRENT_USER("P3", ntString.CreateRandomData("8t$J%mP@6RSB<p"));
                registry.WriteRegistry_CURRENT_USER("P4", _ConvertDate.M1 + _ConvertDate.Y2 + _ConvertDate.D1);
                
                // P5 is the value CheckRegistStatus tests to decide Registered; it is rebuilt here
                // as a fixed four-character string.
                string _SubHardKeyChkStr = string.Empty;
                _SubHardKeyChkStr = _SubHardKeyChkStr + "R";
                _SubHardKeyChkStr = _SubHardKeyChkStr + "$";
                _SubHardKeyChkStr = _SubHardKeyChkStr + "t";
                _SubHardKeyChkStr = _SubHardKeyChkStr + "B";
                registry.WriteRegistry_CURRENT_USER("P5", _SubHardKeyChkStr);
                registry.WriteRegistry_CURRENT_USER("P6", ntString.CreateRandomData("8t$J%mP@6RSB<p"));
                registry.WriteRegistry_CURRENT_USER("P7", ntString.CreateRandomData("8t$J%mP@6RSB<p"));
                registry.WriteRegistry_CURRENT_USER("P8", _ConvertDate.D2 + _ConvertDate.Y1 + _ConvertDate.Y4);
                registry.WriteRegistry_CURRENT_USER("P9", ntString.CreateRandomData("8t$J%mP@6RSB<p"));
                registry.WriteRegistry_CURRENT_USER("PA", ntString.CreateRandomData("8t$J%mP@6RSB<p"));
                // Every registry key from P1 to PB is written, so after this call none appears
                // missing in CheckSerialStatus.
                registry.WriteRegistry_CURRENT_USER("PB", "未登録");
            }
            catch (Exception ex)
            {
                InfoManagerLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// IMC_DLL用のXMLに日付情報を作成する。
        /// </summary>
        /// <param name="dt">更新日付</param>
        private void SetRegistryData_IMC_DLL_XML(DateTime dt)
        {
            try
            {
                // Writes both keys, so the store passes the DATE and USER checks in
                // CheckSerialStatus; the date uses the yyyy/MM/dd form that is read back with
                // DateTime.TryParse.
                xml.WriteXml_IMC_DLL("DATE", dt.ToString("yyyy/MM/dd"));
                xml.WriteXml_IMC_DLL("USER", "未登録");
            }
            catch (Exception ex)
            {
                InfoManagerLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// UI_NT用のXMLに日付情報を作成する。
        /// </summary>
        /// <param name="dt">更新日付</param>
        private void SetRegistryData_UI_NT_XML(DateTime dt)
        {
            try
            {
                // Same pair of keys and formats as the IMC_DLL store, so both stores can be
                // compared date for date.
                xml.WriteXml_UI_NT("DATE", dt.ToString("yyyy/MM/dd"));
                xml.WriteXml_UI_NT("USER", "未登録");
            }
            catch (Exception ex)
            {
                InfoManagerLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 登録情報から登録状態を判定する。一応暗号解読後の登録情報を気休め程度にだがチェックしている。
        /// </summary>
        /// <param name="RegistValue">登録情報</param>
        /// <returns>True : 登録済み</returns>
        private bool CheckRegistStatus(string RegistValue)
        {
            // Stays true unless a check fails or an exception occurs.
            bool _ret = true;

            try
            {
                // Only a four-character value can pass; a null value throws here, is caught, and
                // gives false.
                if (!RegistValue.Length.Equals(4))
                {
                    return false;
                }

                string _CheckValue = string.Empty;

                // Each position is compared with one fixed character, and the first mismatch
                // returns false at once.
                for (int i = 0; i < RegistValue.Length; i++)
                {
                    switch (i)
                    {
                        case 0: _CheckValue = "R"; break;
                        case 11: _CheckValue = "D"; break;
                        case 1: _CheckValue = "%"; break;
                        case 2: _CheckValue = "t"; break;
                        case 3: _CheckValue = "B"; break;
                        case 4: _CheckValue = "d"; break;
                    }
                    if (!RegistValue.Substring(i, 1).Equals(_CheckValue))
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure inside the check, including a null value, counts as not registered.
                InfoManagerLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
                _ret = false;
            }

            return _ret;
        }

        /// <summary>
        /// 入力シリアルナンバー１が正しいかチェックする。一応暗号解読後のシリアルナンバー１をチェックしている。
        /// </summary>
        /// <param name="InputValue">入力シリアルナンバー１</param>
        /// <returns>True : 正しいシリアルナンバー</returns>
        public bool CheckInputSerial1(string InputValue)
        {
            // Returns true only if all eight positions match.
            bool _ret = true;

            try
            {
                // A wrong length fails at once; a null input throws on Length and ends in the
                // catch below with false.
                if (!InputValue.Length.Equals(8))
                {
                    return false;
                }

                string _CheckValue = string.Empty;

                // Position i is compared with the fixed character for that index, and the first
                // mismatch returns false.
                for (int i = 0; i < InputValue.Length; i++)
                {
                    switch (i)
                    {
                        case 0: _CheckValue = "R"; break;
                        case 1: _CheckValue = "C"; break;
                        case 2: _CheckValue = "B"; break;
                        case 3: _CheckValue = "X"; break;
                        case 4: _CheckValue = "s"; break;
                        case 5: _CheckValue = "8"; break;
                        case 6: _CheckValue = "B"; break;
                        case 7: _CheckValue = "H"; break;
                    }
                    if (!InputValue.Substring(i, 1).Equals(_CheckValue))
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a null input, makes the serial count as
                // invalid.
                InfoManagerLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
                _ret = false;
            }

            return _ret;
        }

        /// <summary>
        /// 入力シリアルナンバー２が正しいかチェックする。一応暗号解読後のシリアルナンバー２をチェックしている。
        /// </summary>
        /// <param name="InputValue">入力シリアルナンバー２</param>
        /// <returns>True : 正しいシリアルナンバー</returns>
        public bool CheckInputSerial2(string InputValue)
        {
            // Same method as CheckInputSerial1, with its own fixed eight-character value.
            bool _ret = true;

            try
            {
                // A length other than 8 is rejected before any character is compared.
                if (!InputValue.Length.Equals(8))
                {
                    return false;
                }

                string _CheckValue = string.Empty;

                // Each position must equal its fixed character; a mismatch returns false.
                for (int i = 0; i < InputValue.Length; i++)
                {
                    switch (i)
                    {
                        case 0: _CheckValue = "S"; break;
                        case 1: _CheckValue = "p"; break;
                        case 2: _CheckValue = "P"; break;
                        case 3: _CheckValue = "5"; break;
                        case 4: _CheckValue = "H"; break;
                        case 5: _CheckValue = "P"; break;
                        case 6: _CheckValue = "8"; break;
                        case 7: _CheckValue = "m"; break;
                    }
                    if (!InputValue.Substring(i, 1).Equals(_CheckValue))
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception, such as a null input, gives false.
                InfoManagerLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
                _ret = false;
            }

            return _ret;
        }

        /// <summary>
        /// 入力シリアルナンバー３が正しいかチェックする。一応暗号解読後のシリアルナンバー３をチェックしている。
        /// </summary>
        /// <param name="InputValue">入力シリアルナンバー３</param>
        /// <returns>True : 正しいシリアルナンバー</returns>
        public bool CheckInputSerial3(string InputValue)
        {
            // Same method as CheckInputSerial1, with its own fixed eight-character value.
            bool _ret = true;

            try
            {
                // A length other than 8 is rejected before any character is compared.
                if (!InputValue.Length.Equals(8))
                {
                    return false;
                }

                string _CheckValue = string.Empty;

                // Each position must equal its fixed character; a mismatch returns false.
                for (int i = 0; i < InputValue.Length; i++)
                {
                    switch (i)
                    {
                        case 0: _CheckValue = "I"; break;
                        case 1: _CheckValue = "D"; break;
                        case 2: _CheckValue = "2"; break;
                        case 3: _CheckValue = "a"; break;
                        case 4: _CheckValue = "a"; break;
                        case 5: _CheckValue = "s"; break;
                        case 6: _CheckValue = "8"; break;
                        case 7: _CheckValue = "r"; break;
                    }
                    if (!InputValue.Substring(i, 1).Equals(_CheckValue))
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception, such as a null input, gives false.
                InfoManagerLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
                _ret = false;
            }

            return _ret;
        }

        /// <summary>
        /// 入力シリアルナンバー４が正しいかチェックする。一応暗号解読後のシリアルナンバー４をチェックしている。
        /// </summary>
        /// <param name="InputValue">入力シリアルナンバー４</param>
        /// <returns>True : 正しいシリアルナンバー</returns>
        public bool CheckInputSerial4(string InputValue)
        {
            // Same method as CheckInputSerial1, with its own fixed eight-character value.
            bool _ret = true;

            try
            {
                // A length other than 8 is rejected before any character is compared.
                if (!InputValue.Length.Equals(8))
                {
                    return false;
                }

                string _CheckValue = string.Empty;

                // Each position must equal its fixed character; a mismatch returns false.
                for (int i = 0; i < InputValue.Length; i++)
                {
                    switch (i)
                    {
                        case 0: _CheckValue = "Q"; break;
                        case 1: _CheckValue = "X"; break;
                        case 2: _CheckValue = "d"; break;
                        case 3: _CheckValue = "U"; break;
                        case 4: _CheckValue = "B"; break;
                        case 5: _CheckValue = "X"; break;
                        case 6: _CheckValue = "2"; break;
                        case 7: _CheckValue = "6"; break;
                    }
                    if (!InputValue.Substring(i, 1).Equals(_CheckValue))
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception, such as a null input, gives false.
                InfoManagerLog.WriteErrLog(MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex);
                _ret = false;
            }

            return _ret;
        }
    }
}
