/*
 * Extension helpers that read vendor entries from the addData lists of parsed PLC XML objects
 * (bodies, POUs, contacts, access variables) and turn them into compiler values such as scan
 * levels and disable or obsolete flags. Other helpers build generated identifiers and rewrite the
 * '#' shorthand in element variable text. Lookups scan every addData entry by name. When a name
 * appears more than once, the last entry wins for the string and level readers, while the boolean
 * readers return on the first matching entry. One CSharpCodeProvider, created in the static
 * constructor, serves all type-name formatting.
 */
using System;
using System.Linq;
using System.CodeDom;
using Bravevia.Phoenix.Plc.Tc6ToCSharp;


namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    public static class CompilerHelper
    {
        private static Microsoft.CSharp.CSharpCodeProvider codeProvider;

        static CompilerHelper()
        {
            codeProvider = new Microsoft.CSharp.CSharpCodeProvider();
        }

        public static DateTime PLCCreationTime { get; set; }
        public static DateTime PLCLastWriteTime { get; set; }

        /// <summary>
        /// Returns "Network" unless an addData entry named networkUsage exists; the inner text of
        /// the last such entry is returned as is, without validation.
        /// </summary>
        public static string GetBodyType( this body body)
        {
            string temp = "Network";
            var addDataData = body.addData;
            if (addDataData != null)
            {
                foreach (var item in addDataData)
                {
                    if (item.name == "networkUsage")
                    {
                        temp = item.Any.InnerText;
                    }
                }
            }
            return temp;
        }
		
		 /// <summary>
		 /// Reads the comparison operator kept in a compOperator entry and returns "none" when
		 /// there is no such entry.
		 /// </summary>
		 public static string GetContactOperation(this bodyLDContact contact, Body ownerBody)
        {
            var result = "none";
            var addDataData = contact.addData;
            if (addDataData != null)
            {
                foreach (var item in addDataData)
                {
                    if (item.name == "compOperator")
                    {
                        result = item.Any.InnerText;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Bodies owned by a FunctionBlock take the block's Level and ignore their own addData. For
        /// other bodies, each scanInterval entry's level attribute replaces the result, so the last
        /// entry wins. The attribute must be exactly one of the four names; any other text is
        /// reported through PLC.Error, and the level keeps its earlier value.
        /// </summary>
        public static NetworkLevel GetbodyNetworkLevel(this body body,Pou ownerPou)
        {
            FunctionBlock fb = ownerPou as FunctionBlock;
            if (fb != null)
            {
                return fb.Level;
            }

            // 0 is the starting value and stays the result when no scanInterval entry is present.
            NetworkLevel level = 0;
            // A body without addData keeps the default level.
            if (body.addData == null)
            {
                return level;
            }
            foreach (var item in body.addData)
            {
                if (item.name == "scanInterval")
                {
                    string result = item.Any.GetAttribute("level");
                    switch (result)
                    {
                        case "Idle":
                            level = NetworkLevel.Idle;
                            break;

                        case "Normal":
                            level = NetworkLevel.Normal;
                            break;

                        case "Critical":
                            level = NetworkLevel.Critical;
                            break;

                        case "Realtime":
                            level = NetworkLevel.Realtime;
                            break;

                        default:
                            PLC.Error(String.Format("{0}, Details:{1}", Properties.Resources.R_PLCScanLevelExit, level));
                            break;
                    }
                }
            }
            return level;
        }

        /// <summary>
        /// Unlike the body version, the level attribute here may list several names joined by '|',
        /// and each name is ORed into the result. Example: "Normal|Critical" gives Normal |
        /// Critical, and "Idle||" gives Idle because empty pieces are dropped. An empty attribute
        /// adds nothing.
        /// </summary>
        public static NetworkLevel GetpouNetworkLevel(this projectTypesPou pou)
        {
            NetworkLevel level = 0;
            if (pou.addData == null)
            {
                return level;
            }
            foreach (var item in pou.addData)
            {
                if (item.name == "scanInterval")
                {
                    var result = item.Any.GetAttribute("level");
                    var addDatas = result == null ? null : result.Split(new char[]{'|'},StringSplitOptions.RemoveEmptyEntries);
                    if (addDatas != null)
                    {
                        foreach (var sub in addDatas)
                        {
                            switch (sub)
                            {
                                case "Idle":
                                    level |= NetworkLevel.Idle;
                                    break;

                                case "Normal":
                                    level |= NetworkLevel.Normal;
                                    break;

                                case "Critical":
                                    level |= NetworkLevel.Critical;
                                    break;

                                case "Realtime":
                                    level |= NetworkLevel.Realtime;
                                    break;

                                default:
                                    PLC.Error(String.Format("{0}, Details:{1}", Properties.Resources.R_PLCScanLevelExit, sub));
                                    break;
                            }
                        }
                    }
                }
            }
            return level;
        }

        /// <summary>
        /// True only when some pouDisable entry's text is exactly "true". Any other text, including
        /// "True", gives false, as does a missing addData list.
        /// </summary>
        public static bool GetPouDisable(this projectTypesPou pou)
        {
            if (pou.addData == null)
            {
                return false;
            }
            foreach (var item in pou.addData)
            {
                if (item.name == "pouDisable" && item.Any.InnerText == "true")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same rule as GetPouDisable, applied to the accessObsolete entry of an access variable.
        /// </summary>
        internal static bool GetAccessorVarObsolete(this varListAccessAccessVariable accessVar)
        {
            if (accessVar.addData == null)
            {
                return false;
            }
            foreach (var item in accessVar.addData)
            {
                if (item.name == "accessObsolete" && item.Any.InnerText == "true")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Formats a runtime Type as source text through the shared code provider, so generic and
        /// nested types come out in C# syntax rather than reflection notation.
        /// </summary>
        public static string GetRefType(Type refType)
        {
            return CompilerHelper.codeProvider.GetTypeOutput(new CodeTypeReference(refType));
        }

        /// <summary>
        /// Builds an identifier from an object path. It removes every "Phoenix." (not only a
        /// leading one), turns dots, '[' and '-' into underscores, and drops ']' and double quotes.
        /// Example: "Phoenix.Axis[1].Pos" becomes "Axis[1].Pos", then "Axis[1]_Pos", then
        /// "Axis_1]_Pos", and finally "Axis_1_Pos".
        /// </summary>
        public static string GenerateName(string path)
        {
            return path.Replace("Phoenix.", "").
                Replace(".", "_").
                Replace("[", "_").
                Replace("]", "").
                Replace("\"", "").
                Replace("-", "_");
        }
        
        /// <summary>
        /// Rewrites the '#' shorthand in an element's variable or expression text with
        /// PLC.GetPrefix_G(). The element kind is the text after the last dot of
        /// element.ToString(). A contact holding a comparison has both of its operands rewritten
        /// through Replace. Other contacts, coils and the three FBD variable kinds are rewritten
        /// only when the trimmed text starts with '#'; then every '#' is replaced and the stored
        /// text stays trimmed. Blocks, power rails and any other kind are left untouched.
        /// </summary>
        public static void ParseSymbol(object element)
        {
        	string type = element.ToString().Split(new char[]{'.'}).Last();
        	switch(type)
        	{
        		case "bodyLDContact":
        			bodyLDContact contact = (element as bodyLDContact);
        			string symbol = GetCompareSymbol(contact);
        			if(symbol != null)
        				CompilerHelper.Replace(contact, symbol, "#", PLC.GetPrefix_G());
        			else if(contact.variable.Trim().StartsWith("#"))
        				contact.variable = contact.variable.Trim().Replace("#", PLC.GetPrefix_G());
        			return;
        		case "bodyLDCoil":
        			bodyLDCoil coil = (element as bodyLDCoil);
        			if(coil.variable.Trim().StartsWith("#"))
        				coil.variable = coil.variable.Trim().Replace("#", PLC.GetPrefix_G());
        			return;
                case "bodyFBDInVariable":
                    bodyFBDInVariable fbdIn = (element as bodyFBDInVariable);
                    if(fbdIn.expression.Trim().StartsWith("#"))
                        fbdIn.expression = fbdIn.expression.Trim().Replace("#", PLC.GetPrefix_G());
                    return;
                case "bodyFBDInOutVariable":
                    bodyFBDInOutVariable fbdInOut = (element as bodyFBDInOutVariable);
                    if(fbdInOut.expression.Trim().StartsWith("#"))
                        fbdInOut.expression = fbdInOut.expression.Trim().Replace("#", PLC.GetPrefix_G());
                    return;
                case "bodyFBDOutVariable":
                    bodyFBDOutVariable fbdOut = (element as bodyFBDOutVariable);
                    if(fbdOut.expression.Trim().StartsWith("#"))
                    	fbdOut.expression = fbdOut.expression.Trim().Replace("#", PLC.GetPrefix_G());
                    break;
                case "bodyFBDBlock":
        			break;
        		case "bodyLDLeftPowerRail":
        			break;
        		default:
        			break;
        	}
        }
        /// <summary>
        /// Picks the comparison operator by plain substring tests, in the order written, and
        /// returns null when none is found.
        /// </summary>
        private static string GetCompareSymbol(bodyLDContact contact)
        {
        	string variable = contact.variable;
        	if(variable.Contains("="))
        		return "=";
        	else if(variable.Contains("!="))
        		return "!=";
        	else if(variable.Contains(">"))
        		return ">";
        	else if(variable.Contains("<"))
        		return "<";
        	else if(variable.Contains(">="))
        		return ">=";
        	else if(variable.Contains("<="))
        		return "<=";
        	else
        		return null;
        }
        /// <summary>
        /// Splits the contact text on symbol and keeps the first two pieces, trimmed. In each piece
        /// that starts with pre, every pre is swapped for preReplace, and the pieces are joined
        /// around symbol with no spaces. Example with "&gt;": "#a &gt; 5" splits into "#a" and "5",
        /// giving the G prefix followed by "a&gt;5". Text like "#a&gt;" yields one piece once empty
        /// entries are dropped. The index error is then rethrown as a VariableException flagged
        /// Error, carrying the unchanged contact text.
        /// </summary>
        private static void Replace(bodyLDContact contact,string symbol,string pre, string preReplace)
        {
        	try
        	{
        		string strTemp = null;
	        	string[] temp = null;
	        	temp = contact.variable.Split(new string[]{symbol}, StringSplitOptions.RemoveEmptyEntries);
	        	string tempLeft = temp[0].Trim();
	        	string tempRight = temp[1].Trim();
	        	if(tempLeft.StartsWith(pre))
	        	{
	        		strTemp = tempLeft.Replace(pre, preReplace) + symbol;
	        	} else {
	        		strTemp = tempLeft + symbol;
	        	}
	        	if(tempRight.StartsWith(pre)){
	        		strTemp += tempRight.Replace(pre, preReplace);
	        	} else {
	        		strTemp += tempRight;
	        	}
	        	contact.variable = strTemp;
        	} catch(Exception ex) {
        		throw new VariableException(null,string.Format("{0}替换失败:{1}",pre, ex.Message), contact.variable, CompileFlag.Error);
        		
        	}
        }
    }
}
