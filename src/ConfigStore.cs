/*
 * Keeps application settings as two parallel ArrayLists, Keys and Values, where the item at index
 * i of one belongs with index i of the other. LoadConfig fills the lists from the XML file at
 * ConfigPath, AddEntry appends pairs, GetValueForKey and LookupValue read them, and SaveConfig
 * writes them back by replacing the file. Alongside this it appends text and log entries to files,
 * writes whole text to OutputPath, runs SQL commands and queries through SqlClient, and produces
 * short random strings. No member locks the lists, so concurrent callers must coordinate among
 * themselves.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Management;
using System.Security;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;

namespace IISBackup {
  /// <summary>
  /// Validated makes LookupValue test the found value against a pattern and reject it on a match;
  /// None skips that test.
  /// </summary>
  public enum PathOptions { None, Validated }

  /// <summary>
  /// Required makes LookupValue throw when the key is missing or its value is empty; Default
  /// returns the empty string instead.
  /// </summary>
  public enum PathKind { Default, Required }

  public class ConfigStore {
    /// <summary>
    /// Holds setting names and is kept index-aligned with Values, so any code that adds or removes
    /// an item here must do the same there.
    /// </summary>
    public System.Collections.ArrayList Keys = new ArrayList();
    public System.Collections.ArrayList Values = new ArrayList();
    /// <summary>
    /// Path of the XML settings file read by LoadConfig and overwritten by SaveConfig; if it is
    /// relative, it resolves against the process's current directory rather than the executable's
    /// folder.
    /// </summary>
    public string ConfigPath = string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("裼逋霍鷥ꓢꯩ닔맷샲쟸컻햲\uDCF9\uE3EB\uEAE7", 2064681125));
    public string OutputPath="";

    public ConfigStore()
    {
      // Joins a constant to the application base directory, which normally ends with a separator,
      // so the result does not depend on the current directory.
      OutputPath = AppDomain.CurrentDomain.BaseDirectory + string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("ꑕꭩ뉡뤞쁡읢칛", 706257913));
    }

    public void AppendLine(string text)
    {
      // Opening in append mode creates the file if needed and adds text after earlier content; no
      // newline is added between calls.
      using (StreamWriter infoFile = new StreamWriter(string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("", 894636178)), true))
      {
        infoFile.Write(text);
        infoFile.Flush();
        infoFile.Close();
      }
    }

    public void WriteFile(string content)
    {
      // Passing false truncates the file, so each call replaces whatever it held with content.
      using (StreamWriter infoFile = new StreamWriter(OutputPath, false))
      {
        infoFile.Write(content);
        infoFile.Flush();
        infoFile.Close();
      }
    }

    public void AppendLogEntry(string text,string detail)
    {
      // The entry alternates constant separators with the timestamp, text and detail; Concat turns
      // DateTime.Now into text with the current culture's format, so the timestamp layout varies
      // with machine settings.
      Object[] parts = {
        string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("", 1671525355)),
        System.DateTime.Now,
        string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("", 1905381215)),
        text,
        string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("", 1614271289)),
        detail,
        string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("븬", 544718287)) };
      string entry = string.Concat(parts);
      // The file is appended to, never rewritten, and nothing here trims it, so it keeps growing
      // across runs.
      using (StreamWriter infoFile = new StreamWriter(string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("ꍮꩮ녣렧뽪왫쵤", 1463329538)),true))
      {
        infoFile.Write(entry);
        infoFile.Flush();
        infoFile.Close();
      }
    }

    /// <summary>
    /// Searches the lists passed in rather than this instance's fields, so callers can supply any
    /// aligned pair. IndexOf returns the first match, so with duplicate keys the earliest value
    /// wins, and a missing key leaves s empty before the checks below.
    /// </summary>
    public string LookupValue(ArrayList keys, ArrayList values, string key, PathOptions options,PathKind kind)
    {
      string s="";
      int i = keys.IndexOf(key);
      if (i > -1)
      {
        // A null stored value makes ToString throw here.
        s = values[i].ToString();
      }
      // With Required, a missing key and a key whose value is empty fail the same way, with the
      // key name placed before the message.
      if (kind == PathKind.Required && s == "") throw new Exception(key + string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("垀酭斧飤", 1785530739)));
      if (options == PathOptions.Validated)
      {
        Regex pattern= new Regex(string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("", 1181162704)));
        // A match means rejection: IsMatch searches anywhere in the string unless the pattern is
        // anchored, so the value is returned only when no part of it matches.
        if (pattern.IsMatch(s))
        {
          throw new Exception(key + string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("", 676104254)));
        }
      }
      return s;
    }

    public int ExecuteCommand(string commandText, string connectionString)
    {
      // Each call opens and closes its own connection; with pooling, which SqlClient enables by
      // default, Close returns it to the pool.
      SqlConnection conn = new SqlConnection(connectionString);
      int rs = 0;
      try
      {
        conn.Open();
        SqlCommand comm = new SqlCommand();
        comm.Connection = conn;
        comm.CommandType = CommandType.Text;
        comm.CommandText = commandText;
        // ExecuteNonQuery returns the rows affected by insert, update and delete statements, and
        // -1 for other statement types.
        rs = comm.ExecuteNonQuery();
      }
      catch (Exception ex)
      {
        // Any failure, including a failed Open, surfaces as a plain Exception carrying only the
        // original message, so callers cannot catch SqlException from this method.
        throw new Exception(ex.Message);
      }
      finally
      {
        conn.Close();
      }
      return rs;
    }

    public DataSet FillDataSet(string commandText,string tableName, string connectionString, out string message)
    {
      SqlConnection conn = new SqlConnection(connectionString);
      DataSet ds = new DataSet();
      message = "";
      try
      {
        conn.Open();
        SqlCommand comm = new SqlCommand(commandText, conn);
        comm.CommandType = CommandType.Text;
        SqlDataAdapter adapter = new SqlDataAdapter();
        adapter.SelectCommand=comm;
        // Fill puts the results in a table named tableName; a batch returning several result sets
        // adds more tables named from it with numeric suffixes.
        adapter.Fill(ds, tableName);
      }
      catch (Exception ex)
      {
        throw new Exception(ex.Message);
      }
      finally
      {
        conn.Close();
      }
     
      return ds;
    }

    /// <summary>
    /// Same lookup as LookupValue on this instance's own lists, without the required or pattern
    /// checks: a missing key returns the empty string and duplicate keys return the first value.
    /// </summary>
    public string GetValueForKey(string key)
    {
      int i = this.Keys.IndexOf(key);
      if (i > -1)
      {
        return this.Values[i].ToString();
      }
      return "";
    }

    public void LoadConfig()
    {
      // Clearing first means a missing file leaves no stale entries; an exception part-way through
      // leaves only the pairs read so far.
      this.Keys.Clear();
      this.Values.Clear();
      try
      {
        if (!File.Exists(this.ConfigPath))
        {
          // A missing file is not an error; the store simply starts empty.
          return;
        }
        XmlDocument doc = new XmlDocument();
        // With no resolver, external references in the document, such as DTDs, are not fetched
        // during Load.
        doc.XmlResolver = null;
        doc.Load(this.ConfigPath);
        // Only elements three levels deep are read: a top-level element with one constant name, a
        // child with another, and that child's element children; anything else in the file is
        // ignored.
        foreach (XmlNode root in doc.ChildNodes)
        {
          if (root.LocalName == string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("嗄峎揋櫍", 1225282914)))
          {
            foreach (XmlNode section in root.ChildNodes)
            {
              if (section.LocalName == string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("ꍫꩴ녰롥뽥왠", 1254662920)))
              {
                foreach (XmlNode entry in section.ChildNodes)
                {
                  // Comments, whitespace and other non-element nodes are skipped so they never
                  // become entries.
                  if (entry.NodeType != XmlNodeType.Element) continue;
                  // Each entry element needs both attributes; if one is absent the indexer yields
                  // null, .Value throws, and the catch below replaces that error.
                  this.Keys.Add(entry.Attributes[string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("\uE170\uE860\uEF69\uF65E", 1090576642))].Value);
                  this.Values.Add(entry.Attributes[string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("", 30137891))].Value);
                }
              }
            }
          }
        }
      }
      catch (Exception)
      {
        // Every failure, from malformed XML to a missing attribute, becomes one generic exception
        // with a constant message, so the cause is not passed on.
        throw new Exception(string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("", 965968061)));
      }
    }

    /// <summary>
    /// Rebuilds the whole document from the lists and overwrites ConfigPath, so anything in the
    /// file that is not held in memory is lost.
    /// </summary>
    public void SaveConfig()
    {
      XmlDocument doc = new XmlDocument();
      XmlDeclaration xmldecl = doc.CreateXmlDeclaration(string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("痠糚菙", 2032432559)), null, null);
      xmldecl.Encoding = string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("鋹騀ꃹ꟔껜뗙볓쏔쫅퇆", 1151664));
      doc.AppendChild(xmldecl);
      XmlElement root = doc.CreateElement(string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("ణጭᨪℬ", 1025969089)));
      doc.AppendChild(root);
      XmlElement section = doc.CreateElement(string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("ꢀ꾉뚅뵺쑺쭵", 1748346909)));
      root.AppendChild(section);
      int index = 0;
      // Walks Keys and reads Values by a running index, so Values needs at least as many items as
      // Keys: extra values are dropped, and a shorter Values throws part-way through.
      foreach (string key in Keys)
      {
        XmlElement entry = doc.CreateElement(string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("", 996096928)));
        entry.SetAttribute(string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("筅舵褾逳", 1535933143)), key);
        entry.SetAttribute(string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("莀詨酰顶齣", 728007434)), this.Values[index++].ToString());
        section.AppendChild(entry);
      }
      using (XmlTextWriter writer = new XmlTextWriter(this.ConfigPath, Encoding.GetEncoding(string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("༪ᘢᴏ␍⬈㈆", 1888554723)))))
      {
        // Indented formatting puts each element on its own line; the writer creates or truncates
        // the file.
        writer.Formatting = Formatting.Indented;
        doc.WriteContentTo(writer);
        writer.Flush();
        writer.Close();
      }
    }

    /// <summary>
    /// Appends without checking for an existing key, so adding a name twice makes lookups return
    /// the first value while SaveConfig writes both.
    /// </summary>
    public void AddEntry(string key,string value)
    {
      this.Keys.Add(key);
      this.Values.Add(value);
    }

    /// <summary>
    /// Returns exactly two characters, each picked independently and uniformly from chars, so
    /// repeats can occur; an alphabet of n characters gives n*n possible results.
    /// </summary>
    public string GenerateRandomString()
    {
      string chars = string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("㿹䛷䷵哳寱拯槭烫矩继藥賣鏡髟ꇝ\uA8DB꿙뛗뷕쓓쯑틏\uD9CD\uE0CB\uE7C9\uEEC7\uF57BﱹͷੵᅳᡱὯ♭\u2D6B㑟㭭䉫䥩偧坥幣敡江獝穛腙街轕陓鵑ꑏꭍ뉋륉쁇읅칃핁\uDC3F\uE33D\uEA3B\uF15C\uF7FC８\u05F8\u0CF6Ᏼᬪ⇯⣰\u2FEB㛩㷫䓦䯲匑娌愩栨漤痐糟菾諉", 1636777880));
      // Seeding from a new Guid's hash rather than the clock keeps instances created in quick
      // succession from producing the same sequence.
      var random = new Random(Guid.NewGuid().GetHashCode());
      return string.Concat(chars[random.Next(chars.Length)], chars[random.Next(chars.Length)]);
    }
  }
}
