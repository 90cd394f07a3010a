/*
 * Checks, without running WPF, that the built program embeds the start page named in App.xaml and
 * two images. It finds the built exe from the test output folder and reads its metadata for the
 * TicTacToe.g.resources manifest resource. It then copies that resource's bytes, collects every
 * key with ResourceReader and asserts that the expected keys are present.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using System.Resources;
using System.Xml.Linq;
using Xunit;

namespace TicTacToe.Tests
{
    public class RessourcenTest
    {
        /// <summary>
        /// WPF läuft hier nicht, darum wird die gebaute TicTacToe.exe als Daten gelesen: die Startseite
        /// aus App.xaml und die beiden Bilder von win_game müssen in TicTacToe.g.resources stehen.
        /// </summary>
        [Fact]
        public void StartseiteUndBilderSindImProgramm()
        {
            //tests/bin/<Konfiguration>/net10.0 -> Wurzel des Projekts
            DirectoryInfo ausgabe = new DirectoryInfo(AppContext.BaseDirectory);
            string wurzel = Path.GetFullPath(Path.Combine(ausgabe.FullName, "..", "..", "..", ".."));
            // Takes the test's own configuration folder name, for example Debug, so the exe it
            // checks comes from the same build configuration.
            string exe = Path.Combine(wurzel, "src", "bin", ausgabe.Parent.Name, "net48", "TicTacToe.exe");

            string startseite = (string)XDocument.Load(Path.Combine(wurzel, "src", "App.xaml")).Root.Attribute("StartupUri");
            // For example, a StartupUri of "MainWindow.xaml" becomes the key "mainwindow.baml".
            string startBaml = Path.ChangeExtension(startseite.ToLowerInvariant(), ".baml");

            HashSet<string> schluessel = new HashSet<string>();
            using (PEReader pe = new PEReader(File.OpenRead(exe)))
            {
                MetadataReader md = pe.GetMetadataReader();
                foreach (ManifestResourceHandle handle in md.ManifestResources)
                {
                    ManifestResource res = md.GetManifestResource(handle);
                    // If no resource has this name, the set stays empty and all three asserts
                    // fail.
                    if (md.GetString(res.Name) != "TicTacToe.g.resources")
                        continue;
                    //eingebettete Ressource: 4 Bytes Länge, dann die Daten
                    BlobReader blob = pe.GetSectionData(pe.PEHeaders.CorHeader.ResourcesDirectory.RelativeVirtualAddress).GetReader();
                    // The resource's offset counts from the start of the resources directory, not
                    // from the start of the file.
                    blob.Offset = (int)res.Offset;
                    byte[] daten = blob.ReadBytes(blob.ReadInt32());
                    using (ResourceReader reader = new ResourceReader(new MemoryStream(daten)))
                    {
                        IDictionaryEnumerator e = reader.GetEnumerator();
                        while (e.MoveNext())
                            schluessel.Add((string)e.Key);
                    }
                }
            }

            Assert.Contains(startBaml, schluessel);
            Assert.Contains("andere/kreis.png", schluessel);
            Assert.Contains("andere/kreuz.png", schluessel);
        }
    }
}
