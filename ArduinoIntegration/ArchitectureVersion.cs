/*
 * Models one installed version of a hardware platform folder. It loads the folder's platform.txt,
 * boards.txt and programmers.txt, and keeps a parameter store, built from the architecture's
 * store, that holds the runtime platform and hardware paths. The constructor derives tools from
 * platform.txt, creating them before their parameters are routed in. Boards are built only when
 * BuildBoardList is called, and each board resolves its upload, program, erase and bootloader
 * patterns by the tool id named in boards.txt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

using Semver;

namespace ArduinoIntegration {
public class ArchitectureVersion {
  /// <summary>
  /// Group 1 captures the tool id and group 2 the purpose, so "tools.bossac.upload.pattern" gives
  /// tool "bossac" with purpose "upload".
  /// </summary>
  const string BOARD_COMMAND_PATTERN = @"^tools.([^.]+).(upload|program|erase|bootloader).pattern";

  [System.ComponentModel.Description("Version of this architecture")]
  public SemVersion Version { get; }

  [System.ComponentModel.Description("Boards supported by this architecture")]
  public IReadOnlyList<Board> Boards => m_Boards;

  [System.ComponentModel.Description("Tools supported by this architecture")]
  public IReadOnlyList<Tool> Tools => m_Tools.Values.ToList();

  public ParameterStore Parameters => m_LocalParameters;

  public ArchitectureVersion(Architecture arch, SemVersion svVersion, string strArchitectureFolder, string strHardwarePath) {
    m_Architecture = arch ?? throw new ArgumentNullException(nameof(arch));
    Version = svVersion ?? throw new ArgumentNullException(nameof(svVersion));
    if (string.IsNullOrEmpty(strArchitectureFolder)) {
      throw new ArgumentNullException(nameof(strArchitectureFolder));
    }
    m_strPath = strArchitectureFolder;
    // The runtime paths go into this version's own store, which is also the store each Tool is
    // created from in BuildToolList.
    m_LocalParameters = new ParameterStore(m_Architecture.Parameters);
    m_LocalParameters.Set("runtime.platform.path", m_strPath);
    m_LocalParameters.Set("runtime.hardware.path", strHardwarePath);

    m_PlatformConfiguration = new ConfigurationFile(Path.Combine(m_strPath, "platform.txt"), arch.HostEnvironment);
    m_BoardsConfiguration = new ConfigurationFile(Path.Combine(m_strPath, "boards.txt"), arch.HostEnvironment);
    m_ProgrammersConfiguration = new ConfigurationFile(Path.Combine(m_strPath, "programmers.txt"), arch.HostEnvironment);
    // This needs all three configuration files loaded, so it runs last; boards are not built here.
    BuildTools();
  }

  /// <summary>
  /// Locate board using the short board name (``ItsyBitsy_M0_)
  /// </summary>
  /// <param name="strBoardId"></param>
  /// <returns></returns>
  public Board FindBoard(string strBoardId) {
    // Matches the id ordinally and case-sensitively; returns null when nothing matches, including
    // before BuildBoardList has run.
    return m_Boards.FirstOrDefault(b => string.Equals(b.Id, strBoardId));
  }

  void BuildTools() {
    BuildToolList();
    // This must follow BuildToolList, because parameters are set only on tools already in m_Tools;
    // reversing the calls would drop every tool parameter.
    SetupToolParameters();
  }

  /// <summary>
  /// Scan `platform.txt` to extract list of available tools and patterns.
  /// </summary>
  void BuildToolList() {
    var toolRegex = new Regex(BOARD_COMMAND_PATTERN, RegexOptions.Singleline);
    foreach (var key in m_PlatformConfiguration.Keys) {
      var m = toolRegex.Match(key);
      if (m.Success) {
        var toolId = m.Groups[1].Value;
        var toolPurpose = m.Groups[2].Value;
        var pattern = m_PlatformConfiguration[key];
        // The first key for a tool id creates its Tool; later keys for that id add patterns for
        // further purposes to the same Tool.
        if (!m_Tools.TryGetValue(toolId, out Tool t)) {
          t = new Tool(this.Parameters, toolId);
          m_Tools[toolId] = t;
        }
        t.SetTool(toolPurpose, new ToolPattern(t, pattern));
      }
    }
  }

  /// <summary>
  /// Go through platform configuration setting local parameters for all known tools
  /// </summary>
  void SetupToolParameters() {
    foreach (var key in m_PlatformConfiguration) {
      var strName = key.Key;
      // Keys are split on dots. "tools.avrdude.path" sets "path" on the tool, while
      // "tools.avrdude.upload.params.verbose" sets "params.verbose" on the upload pattern if
      // "upload" is a known purpose. Tool ids with no pattern key are skipped.
      if (strName.StartsWith("tools")) {
        var astrPieces = strName.Split('.');
        if (astrPieces.Length >= 3) {
          var toolId = astrPieces[1];
          if (m_Tools.TryGetValue(toolId, out Tool t)) {
            var category = astrPieces[2];
            if (ToolPurposes.IsKnown(category)) {
              // It's a sub-tool parameter such as bootloader
              var name = string.Join(".", astrPieces, 3, astrPieces.Length - 3);
              t.GetTool(category)?.Parameters.Set(name, key.Value);
            } else {
              // It's a tool parameter
              var name = string.Join(".", astrPieces, 2, astrPieces.Length - 2);
              t.Parameters.Set(name, key.Value);
            }
          }
        }
      }
    }

  }

  /// <summary>
  /// Build list of available boards
  /// </summary>
  internal void BuildBoardList() {
    foreach (var key in m_BoardsConfiguration.Keys) {
      // Every boards.txt key ending in ".name" yields a board: "uno.name" gives id "uno", with its
      // macro name and CPU frequency read from "uno.build.board" and "uno.build.f_cpu", or null
      // when absent. Each call appends to m_Boards.
      if (key.EndsWith(".name")) {
        var strBoardId = key.Substring(0, key.Length - ".name".Length);
        var name = m_BoardsConfiguration[key];
        var boardMacroName = m_BoardsConfiguration.ValueOrDefault(MakeKey(strBoardId, "build", "board"), null);
        var strFrequency = m_BoardsConfiguration.ValueOrDefault(MakeKey(strBoardId, "build", "f_cpu"), null);
        var b = new Board() {
          Id = strBoardId,
          Name = name,
          BoardMacroName = boardMacroName,
          Frequency = strFrequency
        };
        // A purpose stays null when the board names no tool for it or that tool cannot be found.
        b.UploadTool = FindToolPattern(strBoardId, "upload");
        b.ProgramTool = FindToolPattern(strBoardId, "program");
        b.EraseTool = FindToolPattern(strBoardId, "erase");
        b.BootloaderTool = FindToolPattern(strBoardId, "bootloader");
        m_Boards.Add(b);
      }
    }
  }

  ToolPattern FindToolPattern(string strBoardId, string strToolPurpose) {
    var strToolID = m_BoardsConfiguration.ValueOrDefault(MakeKey(strBoardId, strToolPurpose, "tool"), null);
    if (string.IsNullOrEmpty(strToolID)) {
      return null;
    }
    var t = FindTool(strToolID);
    return t?.GetTool(strToolPurpose);
  }

  Tool FindTool(string strToolId) {
    var av = this;
    // "arduino:avrdude" splits into vendor "arduino" and tool "avrdude", and the tool is searched
    // in that vendor's latest version of this architecture's id. Ids without exactly one colon are
    // searched here as given. A missing vendor or architecture gives null.
    var pieces = strToolId.Split(':');
    if (pieces.Length == 2) {
      var strArchitectureId = m_Architecture.Id;
      var strVendorId = pieces[0];
      strToolId = pieces[1];
      var vendor = m_Architecture.Vendor.Contributions.FindVendor(strVendorId);
      av = vendor?.FindLatestArchitecture(strArchitectureId);
    }
    if ((av != null) && av.m_Tools.TryGetValue(strToolId, out Tool result)) {
      return result;
    }
    return null;
  }

  string MakeKey(params string[] astrParameters) => string.Join(".", astrParameters);

  Tool LookupTool(string strToolId) => !string.IsNullOrEmpty(strToolId) && m_Tools.TryGetValue(strToolId, out Tool value) ? value : null;

  readonly List<Board> m_Boards = new List<Board>();
  readonly Dictionary<string, Tool> m_Tools = new Dictionary<string, Tool>();
  readonly ConfigurationFile m_PlatformConfiguration;
  readonly ConfigurationFile m_BoardsConfiguration;
  readonly ConfigurationFile m_ProgrammersConfiguration;

  readonly string m_strPath;  // Path to architecture files

  readonly Architecture m_Architecture;
  readonly ParameterStore m_LocalParameters;
}
}
