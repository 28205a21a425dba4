/*
 * Switches for writing popmarks, scribe data and macros, plus the decimal place count and the
 * macro element identifier.
 */
namespace FeniceUtility.Interfaces
{
    public interface IFeniceParameters
    {
        bool OutputPopMarks { get;  } 

        bool OutputScribeData { get;  }

        bool OutputMacros { get;  }

        int NumberOfDecimalPlaces { get; }

        string MacroElementIdentifier { get; }
    }
}
