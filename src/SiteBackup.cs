/*
 * Manages site entries on a server through System.DirectoryServices. RunCommand maps a command
 * name to an index through a shared static table and calls one handler. That handler reads
 * settings by key from the caller's name and value lists into instance fields, then opens,
 * creates, changes or removes directory entries under paths built from ServerName. Handlers that
 * report results append to the caller's type and name lists in pairs, after RunCommand has cleared
 * both, so the two lists stay index-aligned. Any exception raised during dispatch becomes a -1
 * return with an error message, and success returns 0. The lookup helpers each open the service
 * entry afresh and scan its children.
 */
using System;
using Microsoft.Win32.Security;
using System.Collections;
using System.DirectoryServices;

namespace IISBackup
{
	/// <summary>
	/// Holds the command table shared by every SiteBackup instance; it stays null until the first
	/// RunCommand call fills it.
	/// </summary>
	public class StringTable
	{
		/// <summary>
		/// Maps command names to the indexes 0 to 8 used by RunCommand's switch. Lookups use the
		/// Hashtable's default equality, so a name must match a key exactly.
		/// </summary>
		public static Hashtable Commands;
	}

	/// <summary>
	/// Creates, updates, removes and lists web sites from a list of setting names and values.
	/// </summary>
	public partial class SiteBackup
	{
		#region Declare Variables
		/// <summary>
		/// AL_FieldNames and AL_FieldValues are the caller's own lists, stored by reference on each
		/// RunCommand call. Every handler reads its settings from them, and UpdateSite also checks
		/// AL_FieldNames to decide which properties to change.
		/// </summary>
		private ArrayList AL_FieldNames;
		private ArrayList AL_FieldValues;
		/// <summary>
		/// AL_EntryTypes and AL_EntryNames are the caller's output lists; handlers append one item
		/// to each at a time, so a result's type and name share an index.
		/// </summary>
		private ArrayList AL_EntryTypes;
		private ArrayList AL_EntryNames;
		
		/// <summary>
		/// Placed into every directory path this class formats; no method here reassigns it.
		/// </summary>
		private string ServerName = StringDecoder.cc381ffa3ede662f("䌍䨍僾培弁旺泾珿竽", 351027873);
		private string CommandName = "";
		private ConfigStore Config = new ConfigStore();
		/// <summary>
		/// The setting fields below are overwritten by whichever handler runs and carry values only
		/// within one command; when UpdateSite calls ExecuteServerMethod or CreateServerEntry, the
		/// callee rereads SiteId itself.
		/// </summary>
		private string SiteId = "";
		private string SiteDescription = "";
		private string PhysicalPath = "";
		private string DefaultDocument = "";
		private string HostHeaders = "";
		private string IPAddress = "";
		private string Port = "";
		private string AccessFlags = "";
		private string LogDirectory = "";
		private string LogPeriod = "";
		private string MaxConnections = "";
		private string BandwidthLimit = "";
		private string CpuLimit = "";
		private string AppPoolId = "";
		private string AppFriendlyName = "";
		private string AutoStart = "";
		private string AuthMode = "";
		private string IsolationMode = "";
		private string ExtraSetting1 = "";
		private string ExtraSetting2 = "";
		private string ExtraSetting3 = "";
		/// <summary>
		/// Comma-separated extension list; when it is non-empty, CreateSite copies the matching
		/// server-level script mappings onto the new site's child directory.
		/// </summary>
		private string ScriptMapExtensions = "";
		#endregion
		
		/// <summary>
		/// Constructor for this class
		/// </summary>
		public SiteBackup()
		{
			
		}
		/// <summary>
		/// Runs the command with the given name against the web server
		/// </summary>
		/// <param name="commandName">Name of the command being run</param>
		/// <param name="FieldNames">ArrayList of the field names</param>
		/// <param name="FieldValues">ArrayList of the field values</param>
		/// <param name="EntryTypes">OUTPUT: ArrayList of the entry types found</param>
		/// <param name="EntryNames">OUTPUT: ArrayList of the entry names found</param>
		/// <param name="msg">OUTPUT: Any error message that needs to be reported</param>
		/// <returns>0 on success, -1 on failure</returns>
		public int RunCommand(string commandName, ArrayList FieldNames, ArrayList FieldValues, ArrayList EntryTypes, ArrayList EntryNames, out string msg)
		{
			// The table is built on the first call only; later calls and other instances reuse the
			// static table.
			if(StringTable.Commands == null)
			{
				// The nine keys map to 0 through 8, which must stay in step with the case labels
				// of the switch below.
				Hashtable commands = new Hashtable(20, 0.5f);
				commands.Add(StringDecoder.cc381ffa3ede662f("", 2139414249), 0);
				commands.Add(StringDecoder.cc381ffa3ede662f("", 230816718), 1);
				commands.Add(StringDecoder.cc381ffa3ede662f("檟熪碤羄蚠趢钪", 1348233800), 2);
				commands.Add(StringDecoder.cc381ffa3ede662f("", 186036283), 3);
				commands.Add(StringDecoder.cc381ffa3ede662f("겪뎵몯솝좻쾥횳\uDDB2", 1150594131), 4);
				commands.Add(StringDecoder.cc381ffa3ede662f("䃫䟶仰嗞峼援櫲", 1381253268), 5);
				commands.Add(StringDecoder.cc381ffa3ede662f("靖Ǔ࣍ྐྵᛚ᷇ⓑ⯕", 2002778737), 6);
				commands.Add(StringDecoder.cc381ffa3ede662f("଼ቇ\u1941\u2028❂⹉㕇", 283249381), 7);
				commands.Add(StringDecoder.cc381ffa3ede662f("耰耱群术术耣罺缺", 1106759364), 8);
				// Assigned only after every Add has succeeded, so an Add that throws leaves
				// Commands null and the next call builds the table again.
				StringTable.Commands = commands;
			}
			CommandName = commandName;
			AL_FieldNames = FieldNames;
			AL_FieldValues = FieldValues;
			AL_EntryTypes = EntryTypes;
			AL_EntryNames = EntryNames;
			// The lists are cleared before the try block, so a null output list throws to the
			// caller instead of producing a -1 result. Clearing also drops results left over from
			// an earlier command that used the same lists.
			AL_EntryNames.Clear();
			AL_EntryTypes.Clear();

			try
			{
				object commandIndex = null;
				// A Hashtable indexer throws on a null key, so a null command name skips the
				// lookup and reaches the default case through the -1 index.
				if (CommandName != null)
				{
					commandIndex = StringTable.Commands[CommandName];
				}
				// An unknown name yields null from the table and maps to -1. That hits the default
				// case, whose exception is caught below, so the caller sees -1 and an error
				// message rather than an exception.
				switch((commandIndex == null) ? (-1) : ((int)commandIndex))
				{
					case 0:
						CreateSite();
						break;
					case 1:
						RemoveSite();
						break;
					case 2:
						UpdateSite();
						break;
					case 3:
						UpdateVirtualDirectory();
						break;
					case 4:
						ExecuteServerMethod();
						break;
					case 5:
						CreateServerEntry();
						break;
					case 6:
						ApplyServerCommand();
						break;
					case 7:
						ListSites();
						break;
					case 8:
						ListVirtualDirectories();
						break;
					default:
						throw new Exception(StringDecoder.cc381ffa3ede662f("괟냐棌", 483416695) + CommandName + StringDecoder.cc381ffa3ede662f("退败坣坤敪财畡", 1583518675));
				}

				// Reached only when the handler returned without throwing.
				msg = StringDecoder.cc381ffa3ede662f("弩忷", 1791717570);
				return 0;
			}
			catch(Exception ex)
			{
				// Every exception raised by a handler, whether from parsing, lookups or directory
				// calls, becomes this message with ex.Message appended and a -1 result; nothing is
				// rethrown.
				msg = StringDecoder.cc381ffa3ede662f("哱惼懎挏挌挋挍唶挏挊挋挊哱挶哱嗺哱惼", 1493511549) + ex.Message;
				return -1;
			}
		}
		/// <summary>
		/// Method to get a direct connection to an ADSI object
		/// </summary>
		/// <param name="AdsPath">The AD path of the IIS object being referenced</param>
		/// <returns>A directory object pointing to the IIS object</returns>
		public DirectoryEntry OpenEntry(string AdsPath)
		{ 
			// The DirectoryEntry constructor only records the path and binds on first use, so a
			// bad path surfaces later as an exception from a property, child or commit call.
			return new DirectoryEntry(AdsPath);
		}

		/// <summary>
		/// Used to get the adsi object of a web site by its description
		/// </summary>
		/// <param name="Site">The description of the site being searched for</param>
		/// <returns>An ADSI Directory object</returns>
		public DirectoryEntry OpenSiteByName(string Site)
		{
			// FindEntryName throws when no site carries this description, so an unknown name never
			// reaches OpenEntry.
			string AdsPath = FindEntryName(Site);
			string DirPath = string.Format(StringDecoder.cc381ffa3ede662f("", 1520080388), ServerName, AdsPath);
			return OpenEntry(DirPath);
		}

		/// <summary>
		/// Used to get the adsi object of a web site by its id
		/// </summary>
		/// <param name="Id">The id of the site in IIS</param>
		/// <returns>ADSI Object</returns>
		public DirectoryEntry OpenSiteByPath(string Id)
		{
			// Id is inserted into the path as given, with no lookup, so a nonexistent id fails
			// only when the returned entry is first used.
			string DirPath = string.Format(StringDecoder.cc381ffa3ede662f("", 125797965), ServerName, Id);
			return OpenEntry(DirPath);
		}

		/// <summary>
		/// Used to get the adsi object of an IIS object by its description
		/// </summary>
		/// <param name="Description">The description of the object in IIS</param>
		/// <returns>ADSI Object</returns>
		public DirectoryEntry OpenSiteByDescription(string Description)
		{
			// Resolves the description to an entry name the same way as OpenSiteByName, but
			// formats the path with a different pattern.
			string AdsPath = FindEntryName(Description);
			string DirPath = string.Format(StringDecoder.cc381ffa3ede662f("䀺䜷举唢尔挑橚焌硖缅虊贃鑀魀ꈪꣳ뀼뛯븸쓧찧팡\uDA1E\uE120", 406274033), ServerName, AdsPath);
			return OpenEntry(DirPath);
		}

		/// <summary>
		/// Used to get the adsi object of the root virtual directory of a site
		/// </summary>
		/// <param name="Id">Id of the site</param>
		/// <returns>ADSI Object</returns>
		public DirectoryEntry OpenVirtualDirectoryByPath(string Id)
		{
			// Formats the path of the entry that UpdateVirtualDirectory and UpdateSite treat as
			// the site's root directory, from ServerName and the site id.
			string DirPath = string.Format(StringDecoder.cc381ffa3ede662f("焈砅缌藰賢鏟鬨ꇚꤤ꿓뜘뷑씎찎틸\uD9C1\uE10A\uE7BD\uEF06\uF5B5ﳵϯ૬ᇮ", 144928959), ServerName, Id);
			return OpenEntry(DirPath);
		}

		/// <summary>
		/// Creates a new web site with its root virtual directory from the stored settings
		/// </summary>
		public void CreateSite()
		{
			// All settings are read before the server is touched, so if any lookup throws, nothing
			// is created.
			SiteId = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("甋簖茐觴鄖頉鼇ꘗ", 907965620), PathOptions.Validated, PathKind.Required);
			SiteDescription = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("㿩䛴䷮哜寯拷槥烋矛绤藙", 1747664786), PathOptions.None, PathKind.Required);
			PhysicalPath = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("", 1602134105), PathOptions.None, PathKind.Required);
			DefaultDocument = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("", 1153034005), PathOptions.None, PathKind.Required);
			HostHeaders = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("", 1458763943), PathOptions.None, PathKind.Default);
			IPAddress = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("길땃밽쌡쨥", 1419947489), PathOptions.None, PathKind.Default);
			Port = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("뫣쇮죨쿓훯\uDDEF\uE4EE", 1937291916), PathOptions.Validated, PathKind.Required);
			AccessFlags = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("緛蓦诠銼駛ꃘꟗ껢뗟", 2049015172), PathOptions.None, PathKind.Default);
			LogDirectory = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("", 1362867242), PathOptions.None, PathKind.Required);
			LogPeriod = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("", 994895520), PathOptions.None, PathKind.Default);
			MaxConnections = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("", 399033576), PathOptions.None, PathKind.Default);
			BandwidthLimit = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("", 1073022246), PathOptions.None, PathKind.Default);
			CpuLimit = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("磅翐蛊趨钲鮴", 2036168814), PathOptions.None, PathKind.Default);
			AppPoolId = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("邁鞌麆ꕪ걳덮멪셣졳콼홱", 2108002346), PathOptions.None, PathKind.Default);
			AppFriendlyName = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("註酆顀鼤\uA62D괨됤묟숭줼퀹", 787778020), PathOptions.None, PathKind.Default);
			AutoStart = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("䕫䱶印婞慼桦潶癤", 1177896212), PathOptions.Validated, PathKind.Required);
			AuthMode = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("", 1902320278), PathOptions.Validated, PathKind.Required);
			IsolationMode = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("渥田簪茒許鄣頡", 1172860366), PathOptions.Validated, PathKind.Required);
			ExtraSetting1 = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("", 249083589), PathOptions.Validated, PathKind.Default);
			ExtraSetting2 = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("", 1174272638), PathOptions.Validated, PathKind.Default);
			ExtraSetting3 = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("", 560399151), PathOptions.None, PathKind.Default);

			// The service entry stays open because the script-map step further down reads its
			// mappings.
			string DirPath = string.Format(StringDecoder.cc381ffa3ede662f("", 490074201), ServerName);
			DirectoryEntry service = OpenEntry(DirPath);
			// Adds the site under the service, named by SiteId, and commits it once empty; the
			// properties written below are saved by the later commits.
			DirectoryEntry site = service.Children.Add(SiteId, StringDecoder.cc381ffa3ede662f("㹌䕉䱰卑婜慖桄潓癝絞葊譔", 2004565507));
			site.CommitChanges();

			int bindingIndex = 0;
			Char[] charToSplit = { ',' };

			// Each non-empty comma-separated host header becomes one binding, inserted at
			// consecutive positions from 0. For example, "a.com,,b.com" splits into three parts;
			// the empty part is skipped, and two bindings land at indexes 0 and 1. An empty
			// HostHeaders writes no bindings.
			foreach (string header in HostHeaders.Split(charToSplit))
			{
				if (header != "")
				{
					string binding = string.Format(StringDecoder.cc381ffa3ede662f("駡ꂓ\uA7DD꺗뗕번쏑쪋퇉\uD87D\uDFC5", 223189350), IPAddress, Port, header);
					site.Properties[StringDecoder.cc381ffa3ede662f("⩺ㆉ㢓㾔䚀䶊呗孻扽楰灲睴繪蕳", 1774332455)].Insert(bindingIndex, binding);
					bindingIndex++;
				}
			}

			site.Properties[StringDecoder.cc381ffa3ede662f("", 995352719)].Value = SiteDescription;
			site.Properties[StringDecoder.cc381ffa3ede662f("㘞㵄䐴䬲刹夯怋朩渧生簰茤訩郶頞鼏", 923088345)][0] = true;
			site.Properties[StringDecoder.cc381ffa3ede662f("伔嘲崰搨欹爭礲翿蜧踘", 1644842704)][0] = DefaultDocument;
			site.Properties[StringDecoder.cc381ffa3ede662f("", 732406626)][0] = LogDirectory;
			// Convert.ToInt32 turns null into 0 but throws on empty or non-numeric text, so
			// LogPeriod, MaxConnections and BandwidthLimit must hold numbers. A value of 0 or less
			// leaves the matching property unwritten.
			if (Convert.ToInt32(LogPeriod) > 0)
			{
				site.Properties[StringDecoder.cc381ffa3ede662f("", 1187051116)][0] = LogPeriod;
			}
			if (Convert.ToInt32(MaxConnections) > 0)
			{
				site.Properties[StringDecoder.cc381ffa3ede662f("彡暊涆璃筷色覀遲靵鹱ꕔ걦덧멜셣졦콢", 1980981022)][0] = MaxConnections;
			}
			if (Convert.ToInt32(BandwidthLimit) > 0)
			{
				// The input is multiplied by 1024 and written to two properties; for example, 64
				// becomes 65536. The product is an int, so it fits only for inputs up to
				// 2,097,151.
				site.Properties[StringDecoder.cc381ffa3ede662f("", 451717347)][0] = Convert.ToInt32(BandwidthLimit) * 1024;
				site.Properties[StringDecoder.cc381ffa3ede662f("ᄢᠳ\u1F47☎\u2D2A㐴㬧䈷䤦倞圫帜", 946016469)][0] = Convert.ToInt32(BandwidthLimit) * 1024;
			}
			OperatingSystem os = Environment.OSVersion;
			// The CPU pair is written only on an OS reporting version 5.0, and because &&
			// short-circuits, CpuLimit is not even parsed on other versions. The limit is
			// multiplied by 1000, so 25 becomes 25000.
			if (os.Version.Major == 5 && os.Version.Minor == 0 && Convert.ToInt32(CpuLimit) > 0)
			{
				site.Properties[StringDecoder.cc381ffa3ede662f("", 1769472557)][0] = true;
				site.Properties[StringDecoder.cc381ffa3ede662f("", 1494398218)][0] = Convert.ToInt32(CpuLimit) * 1000;
			}
			// An empty AppPoolId skips both pool properties, both here and on the child directory
			// below. The friendly name is only ever written together with the id.
			if (AppPoolId != "")
			{
				site.Properties[StringDecoder.cc381ffa3ede662f("凕壿忽曹渁瓲篱苴觯郎韩默ꗢ겻돋뫔쇉", 562057620)][0] = AppPoolId;
				site.Properties[StringDecoder.cc381ffa3ede662f("垲廜旚泖珞竏臎裑迌隫鷆꒵ꮿ늚릨삷잴", 1860392817)][0] = AppFriendlyName;
			}
			site.CommitChanges();

			// Creates the site's child directory entry and commits it; its path is then set and
			// committed in a second step.
			DirectoryEntry root = site.Children.Add(StringDecoder.cc381ffa3ede662f("", 1523815454), StringDecoder.cc381ffa3ede662f("", 1544738869));
			root.CommitChanges();
			root.Properties[StringDecoder.cc381ffa3ede662f("\uE2E3\uE9F1\uF101\uF7F2", 1862001299)][0] = PhysicalPath;
			root.CommitChanges();

			// Rebuilds the child's script-map list. The list is first emptied, then filled with
			// those server-level mappings whose first comma-separated field appears in the
			// extension list.
			if (ScriptMapExtensions != "")
			{
				ArrayList extensions = new ArrayList();
				foreach (string extension in ScriptMapExtensions.Split(charToSplit))
				{
					extensions.Add(extension);
				}

				// Removes entries from the last index down, so each RemoveAt leaves the lower
				// indexes still to be visited unchanged.
				for (int index = root.Properties[StringDecoder.cc381ffa3ede662f("嗭嗸嗝嗿嗒嗟嗇嗚嗚", 1718881852)].Count - 1; index > -1; index--)
				{
					root.Properties[StringDecoder.cc381ffa3ede662f("", 1925573450)].RemoveAt(index);
				}

				for (int i = 0; i < service.Properties[StringDecoder.cc381ffa3ede662f("蹴閁鲍ꎁꪅ놆로뽭왹쵹", 1084526113)].Count; i++)
				{
					string mapping = service.Properties[StringDecoder.cc381ffa3ede662f("荂詏酛顏齓Ꙕ괪됻뭇쉇", 1809941231)][i].ToString();
					// The key is the text before the first comma, so a mapping "ext,handler,flags"
					// yields "ext", which is matched exactly against the list. Matches are
					// appended in the order the server lists them.
					string extension = mapping.Split(charToSplit)[0];
					if (extensions.IndexOf(extension) > -1)
					{
						root.Properties[StringDecoder.cc381ffa3ede662f("乽喊岖掊檎熏硥罶蚂趂", 871452202)].Insert(root.Properties[StringDecoder.cc381ffa3ede662f("陭鵺ꒆꭺ뉾륿쁕읦칲핲", 1539151386)].Count, mapping);
					}
				}
			}

			if (AppPoolId != "")
			{
				root.Properties[StringDecoder.cc381ffa3ede662f("鹋ꕵ걳덯멷셨졧콪홥\uDD44\uE45F\uEB4E\uF258櫓A݊฿", 1720884746)][0] = AppPoolId;
				root.Properties[StringDecoder.cc381ffa3ede662f("褞遈靆鹂ꕊ갻댺먽세젗켲혡\uDD2B\uE406\uEB14\uF223鸞", 1122863325)][0] = AppFriendlyName;
			}

			// Each access flag is a single character searched for anywhere in AccessFlags: when it
			// is present, one property is set true, otherwise a property is set false. An empty
			// AccessFlags takes every else branch.
			if (AccessFlags.IndexOf(StringDecoder.cc381ffa3ede662f("艈", 1224966646)) > -1)
			{
				root.Properties[StringDecoder.cc381ffa3ede662f("䅘䡷佴噳嵾摻歗牧祠聠", 1030177047)][0] = true;
			}
			else
			{
				root.Properties[StringDecoder.cc381ffa3ede662f("複嗭嗪", 287777251)][0] = false;
			}
			if (AccessFlags.IndexOf(StringDecoder.cc381ffa3ede662f("䲜", 1184123973)) > -1)
			{
				root.Properties[StringDecoder.cc381ffa3ede662f("", 1941369188)][0] = true;
			}
			else
			{
				root.Properties[StringDecoder.cc381ffa3ede662f("㊡㧀䂽䞼仇嗄岥掽檱熹碧", 1404645984)][0] = false;
			}
			if (AccessFlags.IndexOf(StringDecoder.cc381ffa3ede662f("皓", 1118139968)) > -1)
			{
				root.Properties[StringDecoder.cc381ffa3ede662f("潌癫絨葧譲鉯饌ꁥꝨ깢땐뱏", 242249483)][0] = true;
			}
			else
			{
				root.Properties[StringDecoder.cc381ffa3ede662f("竝臼裹迸霃鸀ꓝ꯶당맳샡쟠", 1658157724)][0] = false;
			}
			if (AccessFlags.IndexOf(StringDecoder.cc381ffa3ede662f("㸬", 469777896)) > -1)
			{
				root.Properties[StringDecoder.cc381ffa3ede662f("　榔", 1478273561)][0] = true;
			}
			else
			{
				root.Properties[StringDecoder.cc381ffa3ede662f("", 522576319)][0] = false;
			}

			// AuthMode selects one of three outcomes. The first code sets one property true, the
			// second sets two properties true, and any other value, including empty, sets two
			// properties false.
			if (AuthMode == StringDecoder.cc381ffa3ede662f("㍉", 1903899416))
			{
				root.Properties[StringDecoder.cc381ffa3ede662f("櫇燦磣翢蛭跪铇鯔ꋠ꧔냘럙", 1878092422)][0] = true;
			}
			else if (AuthMode == StringDecoder.cc381ffa3ede662f("愐", 1727357150))
			{
				root.Properties[StringDecoder.cc381ffa3ede662f("遴鞓麐ꖏ겚뎗면솁좍쾁횅\uDD86", 796364851)][0] = true;
				root.Properties[StringDecoder.cc381ffa3ede662f("則瀻滶淦涼滦澙漨滧滼淥瀪漦澏瀤澢瀢滶渤澋満澕澢滦澌漨滩瀯澂漪滪瀮", 570423204)][0] = true;
			}
			else
			{
				root.Properties[StringDecoder.cc381ffa3ede662f("", 986057638)][0] = false;
				root.Properties[StringDecoder.cc381ffa3ede662f("", 851112049)][0] = false;
			}

			// IsolationMode is compared with two single-character codes, and anything else falls
			// into the last branch, so every created site gets one of three values.
			if (IsolationMode == StringDecoder.cc381ffa3ede662f("氍", 1893231580))
			{
				root.Properties[StringDecoder.cc381ffa3ede662f("乽買嘌崓巒唵崋崭嘦嗾嘅峛嘍崅崾嘶嘿嗏夵嘅崆", 2050092262)][0] = StringDecoder.cc381ffa3ede662f("徖", 732323684);
			}
			else if (IsolationMode == StringDecoder.cc381ffa3ede662f("혿", 1650644493))
			{
				root.Properties[StringDecoder.cc381ffa3ede662f("Ⰱ㌭㨪䄀䠧传嘚崌搜權爆", 1215179712)][0] = StringDecoder.cc381ffa3ede662f("ࣨ", 661260471);
			}
			else
			{
				root.Properties[StringDecoder.cc381ffa3ede662f("統蒝讚鉰馗ꂐ꞊깼떌뱺썶", 544701744)][0] = StringDecoder.cc381ffa3ede662f("뿡", 688570289);
			}

			// The child's path property joins a fixed prefix, the new SiteId and a fixed suffix,
			// tying the entry to this site's id.
			root.Properties[StringDecoder.cc381ffa3ede662f("複巚巑徦峇", 277412950)][0] = StringDecoder.cc381ffa3ede662f("ꒋꮥ늣릂삧잀캝햝\uDC87\uE370", 517907548) + SiteId + StringDecoder.cc381ffa3ede662f("尦廲", 1971901993);
			root.Properties[StringDecoder.cc381ffa3ede662f("庤", 788781061)][0] = StringDecoder.cc381ffa3ede662f("阠觩揖腧赇磈", 1803679560);
			root.CommitChanges();

			// Runs after the child directory has been committed; AutoStart chooses between two
			// fixed values, and the site is committed again to save the one chosen.
			if (AutoStart == StringDecoder.cc381ffa3ede662f("퉒", 1380897314))
			{
				site.Properties[StringDecoder.cc381ffa3ede662f("", 1478340079)][0] = StringDecoder.cc381ffa3ede662f("컣", 787599025);
			}
			else
			{
				site.Properties[StringDecoder.cc381ffa3ede662f("覜邫鞵麶ꖢ견뎊모솒좢쾐", 31230281)][0] = StringDecoder.cc381ffa3ede662f("閩", 189699445);
			}
			site.CommitChanges();
		}

		/// <summary>
		/// Updates the settings of the root virtual directory of a site
		/// </summary>
		private void UpdateVirtualDirectory()
		{
			// SiteId is read with PathOptions.None here, while CreateSite reads it with
			// PathOptions.Validated.
			SiteId = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("", 1960770028), PathOptions.None, PathKind.Required);
			IsolationMode = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("", 1177888705), PathOptions.Validated, PathKind.Default);
			DirectoryEntry directory = OpenVirtualDirectoryByPath(SiteId);
			// The isolation value is written only when its key appears in AL_FieldNames; otherwise
			// the commit below saves no change.
			if (AL_FieldNames.IndexOf(StringDecoder.cc381ffa3ede662f("睫繶蕰豘鍷驩ꅧ", 1698264852)) > -1)
			{
				if (IsolationMode == StringDecoder.cc381ffa3ede662f("분", 1027587411))
				{
					directory.Properties[StringDecoder.cc381ffa3ede662f("", 193383908)][0] = StringDecoder.cc381ffa3ede662f("짩", 1467271607);
				}
				else if (IsolationMode == StringDecoder.cc381ffa3ede662f("⥫", 399976761))
				{
					directory.Properties[StringDecoder.cc381ffa3ede662f("煶碢羟虵趜钕鮏ꊁꦑ끿띻", 1490317621)][0] = StringDecoder.cc381ffa3ede662f("㷂", 165363089);
				}
				else
				{
					directory.Properties[StringDecoder.cc381ffa3ede662f("", 500964298)][0] = StringDecoder.cc381ffa3ede662f("涟", 1888447855);
				}
			}
			directory.CommitChanges();
		}

		/// <summary>
		/// Updates an existing web site and its root virtual directory from the stored settings
		/// </summary>
		private void UpdateSite()
		{
			// Every setting except SiteId is read with PathKind.Default, so a request can name
			// only the fields it wants changed. Each block below checks AL_FieldNames before
			// touching its property.
			SiteId = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("", 953599144), PathOptions.None, PathKind.Required);
			SiteDescription = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("烴矿绹藧賺鐂髰ꇖ꣦꿯뛤", 560427165), PathOptions.None, PathKind.Default);
			PhysicalPath = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("钱鮼ꊶꦗ낷랷뺭언첒펠\uDAB0\uE1A1", 176657498), PathOptions.None, PathKind.Default);
			DefaultDocument = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("", 1927609542), PathOptions.None, PathKind.Default);
			HostHeaders = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("", 1893907021), PathOptions.None, PathKind.Default);
			IPAddress = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("길땃밽쌡쨥", 1419947489), PathOptions.None, PathKind.Default);
			Port = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("䐧䬲刬夗怳朳渲", 180044752), PathOptions.Validated, PathKind.Default);
			AccessFlags = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("", 891687604), PathOptions.None, PathKind.Default);
			LogDirectory = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("弉昔洎珵笕舊裰迾霎鷿", 144793266), PathOptions.None, PathKind.Default);
			LogPeriod = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("㋋㧖䃐䞷仑嗓峍插", 334574196), PathOptions.Validated, PathKind.Default);
			MaxConnections = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("", 1130088000), PathOptions.Validated, PathKind.Default);
			BandwidthLimit = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("匶婁愻栭漼瘴絁萲", 856249055), PathOptions.Validated, PathKind.Default);
			CpuLimit = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("", 1627715643), PathOptions.Validated, PathKind.Default);
			AppPoolId = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("", 922540241), PathOptions.None, PathKind.Default);
			AppFriendlyName = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("", 257611102), PathOptions.None, PathKind.Default);
			AutoStart = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("", 351387709), PathOptions.Validated, PathKind.Default);
			IsolationMode = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("", 1726847682), PathOptions.Validated, PathKind.Default);
			AuthMode = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("䢋侖嚐嵾撋殗犋福肐", 1431259188), PathOptions.Validated, PathKind.Default);

			DirectoryEntry site = OpenSiteByPath(SiteId);
			// When the host header key is present, the bindings are cleared and rebuilt from
			// HostHeaders, IPAddress and Port the same way CreateSite builds them. An empty
			// HostHeaders then leaves the site with no bindings.
			if (AL_FieldNames.IndexOf(StringDecoder.cc381ffa3ede662f("⽠㙫㵥䑈䭬剭奫恂杒湛畐", 1676553993)) > -1)
			{
				int bindingIndex = 0;
				string binding = "";
				site.Properties[StringDecoder.cc381ffa3ede662f("", 1611124567)].Clear();

				Char[] charToSplit = { ',' };

				foreach (string header in HostHeaders.Split(charToSplit))
				{
					if (header != "")
					{
						binding = string.Format(StringDecoder.cc381ffa3ede662f("辥陗鶡ꑛꮙ뉌릕쁏잍칁행", 481660714), IPAddress, Port, header);
						site.Properties[StringDecoder.cc381ffa3ede662f("", 483046544)].Insert(bindingIndex, binding);
						bindingIndex++;
					}
				}
			}

			if (AL_FieldNames.IndexOf(StringDecoder.cc381ffa3ede662f("", 917166201)) > -1)
			{
				site.Properties[StringDecoder.cc381ffa3ede662f("幝斃汳獱穸腮衊轨陦鵞ꑯꭣ뉨뤵쁝읎", 1607163416)][0] = true;
				site.Properties[StringDecoder.cc381ffa3ede662f("媤懂检澸盉綽蓂讏銷馨", 1096637024)][0] = DefaultDocument;
			}
			if (AL_FieldNames.IndexOf(StringDecoder.cc381ffa3ede662f("馤ꂯꞩ꺐떰벥쎋쪙톩\uD89A", 1161730381)) > -1)
			{
				site.Properties[StringDecoder.cc381ffa3ede662f("氣獃稸脔蠴輴阪鴆ꐨꬮ눞뤙쀧윟츟픣", 1766812631)][0] = LogDirectory;
			}
			// Unlike CreateSite, LogPeriod and MaxConnections are written as given, with no
			// greater-than-zero test. Bandwidth is multiplied by 1024 and written to one property
			// here, while CreateSite writes it to two.
			if (AL_FieldNames.IndexOf(StringDecoder.cc381ffa3ede662f("", 871291880)) > -1)
			{
				site.Properties[StringDecoder.cc381ffa3ede662f("", 242871881)][0] = LogPeriod;
			}
			if (AL_FieldNames.IndexOf(StringDecoder.cc381ffa3ede662f("", 1295713010)) > -1)
			{
				site.Properties[StringDecoder.cc381ffa3ede662f("242 ", 727232790)][0] = MaxConnections;
			}
			if (AL_FieldNames.IndexOf(StringDecoder.cc381ffa3ede662f("厒媝憗梉澘皐綝蒎", 575034171)) > -1)
			{
				site.Properties[StringDecoder.cc381ffa3ede662f("", 19246874)][0] = Convert.ToInt32(BandwidthLimit) * 1024;
			}
			if (AL_FieldNames.IndexOf(StringDecoder.cc381ffa3ede662f("", 315540318)) > -1)
			{
				// Written without CreateSite's OS version test; for example, 10 becomes 10000.
				site.Properties[StringDecoder.cc381ffa3ede662f("۩ෳᓵᯩ⌃⨄ヽ㠅㼁䗐䳶另嫤懫棡濝", 1930626726)][0] = true;
				site.Properties[StringDecoder.cc381ffa3ede662f("瞌纖薘貌鎦骧ꆠꢨ꽽뚝붒쑭쮛튇\uD98D\uE090", 1541240649)][0] = Convert.ToInt32(CpuLimit) * 1000;
			}
			// AppPoolId is applied whenever it is non-empty, without the AL_FieldNames check the
			// other settings use.
			if (AppPoolId != "")
			{
				site.Properties[StringDecoder.cc381ffa3ede662f("ᎎ᪸↶⢲⾺㚫㶪䒭䮨劇妢悑枛湴疄粍莂", 516428621)].Value = AppPoolId;
				site.Properties[StringDecoder.cc381ffa3ede662f("郬頖鼔ꘐ괘됉묈숋줆쿥휀\uDDEF\uE4F9\uEBD4\uF2E2隣î", 670077099)].Value = AppFriendlyName;
			}
			site.CommitChanges();

			// Opens a fresh entry for the root directory. The physical path change is committed
			// first, and the pool, access, authentication and isolation changes share the second
			// commit.
			DirectoryEntry root = OpenVirtualDirectoryByPath(SiteId);
			if (AL_FieldNames.IndexOf(StringDecoder.cc381ffa3ede662f("", 868551312)) > -1)
			{
				root.Properties[StringDecoder.cc381ffa3ede662f("煉硗罧虘", 997093625)].Value = PhysicalPath;
			}
			root.CommitChanges();

			if (AppPoolId != "")
			{
				root.Properties[StringDecoder.cc381ffa3ede662f("菻謥鈣餟ꀧꜘ긗딚박싴쨏탾𒋡\uE5F1\uECFA\uF3EF", 2053669818)].Value = AppPoolId;
				root.Properties[StringDecoder.cc381ffa3ede662f("", 1950258734)].Value = AppFriendlyName;
			}

			// Sets the same four flag properties as CreateSite, but only when the access key is
			// present.
			if (AL_FieldNames.IndexOf(StringDecoder.cc381ffa3ede662f("", 933086627)) > -1)
			{
				if (AccessFlags.IndexOf(StringDecoder.cc381ffa3ede662f("權", 196569784)) > -1)
				{
					root.Properties[StringDecoder.cc381ffa3ede662f("辊隩鶦꒥ꮰ늭릉삙잒캒", 1419153225)][0] = true;
				}
				else
				{
					root.Properties[StringDecoder.cc381ffa3ede662f("", 1326182768)][0] = false;
				}
				if (AccessFlags.IndexOf(StringDecoder.cc381ffa3ede662f("ᾩ", 1907236690)) > -1)
				{
					root.Properties[StringDecoder.cc381ffa3ede662f("撗殶犳禲肽螺躛閳鲧ꎯꪝ", 2118935638)][0] = true;
				}
				else
				{
					root.Properties[StringDecoder.cc381ffa3ede662f("尘挷樴焳砾缻蘜贴鐨鬰ꈞ", 1765366743)][0] = false;
				}
				if (AccessFlags.IndexOf(StringDecoder.cc381ffa3ede662f("\u1F58", 768352005)) > -1)
				{
					root.Properties[StringDecoder.cc381ffa3ede662f("", 278317363)][0] = true;
				}
				else
				{
					root.Properties[StringDecoder.cc381ffa3ede662f("旓泲珯竮臹裶迓雬鷯ꓩꯗ닖", 1784112530)][0] = false;
				}
				if (AccessFlags.IndexOf(StringDecoder.cc381ffa3ede662f("⧣", 1708403103)) > -1)
				{
					root.Properties[StringDecoder.cc381ffa3ede662f("ಕᎻ᪫↩⢰⾦㚂㶤䒪䭷劤妞患果溏疑粇", 2024148048)][0] = true;
				}
				else
				{
					root.Properties[StringDecoder.cc381ffa3ede662f("", 1691211353)][0] = false;
				}
			}

			if (AL_FieldNames.IndexOf(StringDecoder.cc381ffa3ede662f("", 1020732302)) > -1)
			{
				// Here the first AuthMode code writes one property true and another false, where
				// CreateSite writes only the one true value.
				if (AuthMode == StringDecoder.cc381ffa3ede662f("ফ", 1115883898))
				{
					root.Properties[StringDecoder.cc381ffa3ede662f("贿鑞魛ꉚꥥ끢뜿빌았챌퍐\uDA51", 1598524670)][0] = true;
					root.Properties[StringDecoder.cc381ffa3ede662f("", 438297074)][0] = false;
				}
				else if (AuthMode == StringDecoder.cc381ffa3ede662f("㴾", 529480972))
				{
					root.Properties[StringDecoder.cc381ffa3ede662f("", 429830142)][0] = true;
					root.Properties[StringDecoder.cc381ffa3ede662f("", 1563946491)][0] = true;
				}
				else
				{
					root.Properties[StringDecoder.cc381ffa3ede662f("", 1557520790)][0] = false;
					root.Properties[StringDecoder.cc381ffa3ede662f("藰贏鐌鬋ꈖꤓ꿢뜒뷼쓷찆팂\uD9F0", 909608367)][0] = false;
				}
			}

			if (AL_FieldNames.IndexOf(StringDecoder.cc381ffa3ede662f("誢醭颧龏ꚮ궠뒞", 1886685771)) > -1)
			{
				if (IsolationMode == StringDecoder.cc381ffa3ede662f("\uDFC3", 1671552914))
				{
					root.Properties[StringDecoder.cc381ffa3ede662f("", 517132161)][0] = StringDecoder.cc381ffa3ede662f("\uDEEB", 218422969);
				}
				else if (IsolationMode == StringDecoder.cc381ffa3ede662f("췍", 262851995))
				{
					root.Properties[StringDecoder.cc381ffa3ede662f("", 1921710725)][0] = StringDecoder.cc381ffa3ede662f("ﰲ", 47250433);
				}
				else
				{
					root.Properties[StringDecoder.cc381ffa3ede662f("", 1232706519)][0] = StringDecoder.cc381ffa3ede662f("擯", 1390306495);
				}
			}
			root.CommitChanges();

			// If the auto-start key is absent, the update ends here. Otherwise AutoStart picks
			// ExecuteServerMethod or CreateServerEntry; each rereads SiteId with validation and
			// adds the site to the output lists.
			if (AL_FieldNames.IndexOf(StringDecoder.cc381ffa3ede662f("", 1401403318)) <= -1)
			{
				return;
			}
			if (AutoStart == StringDecoder.cc381ffa3ede662f("擹", 320562377))
			{
				ExecuteServerMethod();
				return;
			}
			CreateServerEntry();
		}

		/// <summary>
		/// Removes the web site with the stored description
		/// </summary>
		public void RemoveSite()
		{
			// The site is found by description, not id. FindEntryName throws when nothing matches,
			// so nothing is removed and RunCommand returns -1.
			SiteDescription = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("畦籱荫詙酬顴齢Ꙉ굘둡뭖", 1225356559), PathOptions.None, PathKind.Required);
			DirectoryEntry site = OpenSiteByName(SiteDescription);
			string DirPath = string.Format(StringDecoder.cc381ffa3ede662f("絯葬譳鉗饉ꁆꞏ깁떋밺썿쨸텵𭝟", 1542487334), ServerName);
			DirectoryEntry service = OpenEntry(DirPath);
			// Removes the site from the service's children and commits the service entry.
			service.Children.Remove(site);
			service.CommitChanges();
		}

		/// <summary>
		/// Invokes a server method on the site with the stored id
		/// </summary>
		public void ExecuteServerMethod()
		{
			SiteId = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("댿멊셄젨콊혽\uDD3B\uE44B", 909226728), PathOptions.Validated, PathKind.Required);
			DirectoryEntry site = OpenSiteByPath(SiteId);
			// Invokes a named method with no arguments on the site entry, then records a fixed
			// type and the site id as one result pair.
			site.Invoke(StringDecoder.cc381ffa3ede662f("乍啫展捣橢", 518999546), new object[0]);
			AL_EntryTypes.Add(StringDecoder.cc381ffa3ede662f("䑌䭗剑夵恗杊湈畘", 1052787701));
			AL_EntryNames.Add(SiteId);
		}

		/// <summary>
		/// Invokes a server method on the site with the stored id
		/// </summary>
		public void CreateServerEntry()
		{
			SiteId = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("\uAAD1뇜룖뾺웜췏퓍\uDBDD", 1992665722), PathOptions.Validated, PathKind.Required);
			DirectoryEntry site = OpenSiteByPath(SiteId);
			// Follows the same steps as ExecuteServerMethod but invokes a different method and
			// records a different type.
			site.Invoke(StringDecoder.cc381ffa3ede662f("\uF098\uF7B6ﺮ֬", 675475525), new object[0]);
			AL_EntryTypes.Add(StringDecoder.cc381ffa3ede662f("ꭀ뉋륅쀩읋츾피\uDC4C", 1131129577));
			AL_EntryNames.Add(SiteId);
		}

		/// <summary>
		/// Applies the pending changes of the site with the stored id
		/// </summary>
		public void ApplyServerCommand()
		{
			SiteId = Config.LookupValue(AL_FieldNames, AL_FieldValues, StringDecoder.cc381ffa3ede662f("댿멊셄젨콊혽\uDD3B\uE44B", 909226728), PathOptions.Validated, PathKind.Required);
			DirectoryEntry site = OpenSiteByPath(SiteId);
			// Commits the freshly opened entry without changing any property, then records the
			// same result type as ExecuteServerMethod.
			site.CommitChanges();
			AL_EntryTypes.Add(StringDecoder.cc381ffa3ede662f("䑌䭗剑夵恗杊湈畘", 1052787701));
			AL_EntryNames.Add(SiteId);
		}

		/// <summary>
		/// Lists the web sites of the server
		/// </summary>
		public void ListSites()
		{
			string DirPath = string.Format(StringDecoder.cc381ffa3ede662f("", 12302257), ServerName);
			DirectoryEntry service = OpenEntry(DirPath);
			foreach (DirectoryEntry entry in service.Children)
			{
				// Skips children of any other schema class and children whose property is unset.
				// Each remaining site is reported by that property's value rather than by its
				// entry name.
				if (entry.SchemaClassName != StringDecoder.cc381ffa3ede662f("", 1242495727) || entry.Properties[StringDecoder.cc381ffa3ede662f("", 1302570329)].Value == null)
				{
					continue;
				}
				AL_EntryTypes.Add(StringDecoder.cc381ffa3ede662f("飆鿑ꛋ궹듌믔싂즨킸ퟁ\uDEB6", 1189845103));
				AL_EntryNames.Add(entry.Properties[StringDecoder.cc381ffa3ede662f("", 1417729590)].Value.ToString());
			}
		}

		/// <summary>
		/// Lists the virtual directories of the server
		/// </summary>
		public void ListVirtualDirectories()
		{
			string DirPath = string.Format(StringDecoder.cc381ffa3ede662f("翗蛔跛钿鮱ꊮ꧷납럳뺢엧철폝\uDADD\uE1C7", 135495566), ServerName);
			DirectoryEntry service = OpenEntry(DirPath);
			foreach (DirectoryEntry entry in service.Children)
			{
				// Reports matching children by entry name and ignores other schema classes; no
				// property is read.
				if (entry.SchemaClassName == StringDecoder.cc381ffa3ede662f("", 1038939122))
				{
					AL_EntryTypes.Add(StringDecoder.cc381ffa3ede662f("늪릵삯잓캵햨\uDCA6\uE3B6", 239120979));
					AL_EntryNames.Add(entry.Name);
				}
			}
		}

		/// <summary>
		/// Checks whether no site on the server uses the given name
		/// </summary>
		/// <param name="name">The name being checked</param>
		/// <returns>true if the name is not in use</returns>
		public bool IsNameAvailable(string name)
		{
			string DirPath = string.Format(StringDecoder.cc381ffa3ede662f("茇訄鄋韯黡ꗞ괧동묣쇒줗쿐휍\uDE0D\uE4F7", 783057598), ServerName);
			DirectoryEntry service = OpenEntry(DirPath);
			foreach (DirectoryEntry entry in service.Children)
			{
				// Returns false at the first child of the matching class whose property equals
				// name under case-sensitive ==. Children without the property are skipped, and a
				// service with no such child yields true.
				if (entry.SchemaClassName != StringDecoder.cc381ffa3ede662f("", 1921117293))
				{
					continue;
				}
				if (entry.Properties[StringDecoder.cc381ffa3ede662f("ᯄ⋓⧝マ㟊㻔䖡䳅叇媺憼梾澴皽", 1923357553)].Value == null)
				{
					continue;
				}
				if (entry.Properties[StringDecoder.cc381ffa3ede662f("厲嫁懋棌澸盂綏蒳讵銨馪ꂬꞢ꺫", 1429951327)].Value.ToString() == name)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Finds the name of the site entry with the given description
		/// </summary>
		/// <param name="description">The description being searched for</param>
		/// <returns>The name of the matching entry</returns>
		public string FindEntryName(string description)
		{
			string DirPath = string.Format(StringDecoder.cc381ffa3ede662f("懀梽濄皨続蒗诠銒駜ꂋꟐ꺉뗆볆쎰", 809525623), ServerName);
			DirectoryEntry service = OpenEntry(DirPath);
			foreach (DirectoryEntry entry in service.Children)
			{
				// Only the first value of the property is compared, and the first matching child
				// wins, so duplicate descriptions resolve to whichever child the enumeration
				// yields first.
				if (entry.SchemaClassName != StringDecoder.cc381ffa3ede662f("", 1304347423) || entry.Properties[StringDecoder.cc381ffa3ede662f("瀪眹繃蕄谰錺騈ꄱ꠬꼩똞봤쐧", 721907671)].Value == null)
				{
					continue;
				}
				string value = entry.Properties[StringDecoder.cc381ffa3ede662f("瀪眹繃蕄谰錺騈ꄱ꠬꼩똞봤쐧", 721907671)][0].ToString();
				if (value == description)
				{
					return entry.Name;
				}
			}
			// Reached when no child matches; the message includes the description that was
			// searched for.
			throw new Exception(StringDecoder.cc381ffa3ede662f("㶽䁂쳁", 1116126828) + description + StringDecoder.cc381ffa3ede662f("焂얯\uD9F7\uDCC4", 1466331301));
		}

		/// <summary>
		/// Used to find the lowest unused web site id on a web server
		/// </summary>
		/// <returns>The unused id as text</returns>
		public string NextAvailableId()
		{
			ArrayList idList = new ArrayList();
			string DirPath = string.Format(StringDecoder.cc381ffa3ede662f("ᘉᴆ␍⫱㇣㣠䀩䛛严哔尙拒樏焏矹", 1096684992), ServerName);
			DirectoryEntry service = OpenEntry(DirPath);

			foreach (DirectoryEntry dir in service.Children)
			{
				if (dir.SchemaClassName == StringDecoder.cc381ffa3ede662f("", 1487928548))
				{
					// Child names of the site class are parsed as ints, so a non-numeric name
					// throws a FormatException.
					idList.Add(Convert.ToInt32(dir.Name));
				}
			}

			//Sort the arraylist.
			idList.Sort();

			// Relies on the sort above: index advances each time it meets the current candidate,
			// so it ends at the lowest positive id not in use. For example, ids 1,2,4 take index
			// from 1 to 2 to 3; 4 does not match, so the result is "3". Ids 2,3 give "1". A
			// duplicate id matches only once. Unsorted ids 2,1 would give "2", an id already in
			// use.
			int index = 1;
			foreach (int i in idList)
			{
				if (index == i)
					index++;
			}

			return index.ToString();
		}
		/// <summary>
		/// Used to get the highest used web site id on a web server
		/// </summary>
		/// <returns>Numeric Value representing the higest site number used</returns>
		public int HighestChildId()
		{
			ArrayList siteNoArr = new ArrayList();
			string DirPath = string.Format(StringDecoder.cc381ffa3ede662f("笁臾褅迩雛鷘ꔡꯓ댝만섑쟊켇혇\uDCF1", 1462860472), ServerName);

			DirectoryEntry service = OpenEntry(DirPath);

			foreach (DirectoryEntry dir in service.Children)
			{
				if (dir.SchemaClassName == StringDecoder.cc381ffa3ede662f("春洢瑉笪舵褯逝霬鸶ꔷ갣댭", 1402234332))
				{
					// Child names of the site class are parsed as ints, so a non-numeric name
					// throws a FormatException.
					siteNoArr.Add(Convert.ToInt32(dir.Name));
				}
			}

			siteNoArr.Sort();

			// Starts at 1, so a server with no sites, or with only ids below 1, returns 1.
			// Otherwise the result is the largest id; for example, 3,7,5 gives 7.
			int maxIndex = 1;
			foreach (int i in siteNoArr)
			{
				if (i > maxIndex)
					maxIndex = i;
			}
					
			return maxIndex;
		}
	}
}
