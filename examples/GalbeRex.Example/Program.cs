// GalbeRex example: what a COM client does with the library, through its COM interfaces.
// Usage: GalbeRex.Example.exe <report definition> [value of parameter 0] [PDF file]
// Opens the report, sets parameter 0 and the formula "Titulo", exports it to PDF and shows it in a
// UCrystalReportViewer on a form (a display is needed: under no display run it with xvfb-run).
using System;
using System.IO;
using System.Windows.Forms;
using GalbeRex;
using GalbeRex.CrystalNet;

static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("Uso: GalbeRex.Example.exe <informe> [valor del parámetro 0] [fichero PDF]");
            return 2;
        }
        var report = new CReport();
        ICReport r = report;
        string pdf = Path.GetFullPath(args.Length > 2 ? args[2] : Path.ChangeExtension(args[0], ".pdf"));

        Console.WriteLine("Ini: " + r.Ini(args[0]));
        Console.WriteLine("SetParameter: " + r.SetParameter(0, args.Length > 1 ? args[1] : "01"));
        Console.WriteLine("SetFormula: " + r.SetFormula("Titulo", "\"Ventas de la empresa " + (args.Length > 1 ? args[1] : "01") + "\""));
        r.SetExportOption("ExportDestinationType", "DiskFile");
        r.SetExportOption("ExportFormatType", 31);
        r.SetExportOption("DiskFileDestinationOptions.DiskFileName", pdf);
        Console.WriteLine("Export: " + r.Export() + " -> " + pdf);
        string error = r.GetLogData("lasterror");
        if (error != null)
            Console.WriteLine("Errores: " + error);

        var form = new Form { Text = "GalbeRex - " + Path.GetFileName(args[0]), Width = 900, Height = 700 };
        var viewer = new UCrystalReportViewer { Dock = DockStyle.Fill };
        form.Controls.Add(viewer);
        Console.WriteLine("SetReport: " + ((IUCrystalReportViewer)viewer).SetReport(report));
        ((IUCrystalReportViewer)viewer).SetVisible("GroupTree", true);
        Application.Run(form);

        r.Fin();
        return 0;
    }
}
