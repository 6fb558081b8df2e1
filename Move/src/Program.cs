/*
 * Applies a staged file update from a list file named by the first Coder64-decoded argument, then
 * starts the program named by the second. The list's first line names a folder, and each later
 * line holds three encoded paths: new file, target and backup. An existing target is moved to the
 * backup path, replacing any old backup, before the new file takes its place. After all lines, the
 * folder is deleted recursively.
 */
using System;
using System.IO;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.LiveUpdate
{
    class Program
    {
        static void Main(string[] args)
        {
            // Fewer than two arguments exits without touching any file.
            if (args.Length < 2)
            {
                return;
            }

            string txtPath = Coder64.Decode(args[0]);
            string exePath = Coder64.Decode(args[1]);

            using (StreamReader sr = new StreamReader(txtPath))
            {
                //文件夹
                string folder = sr.ReadLine();

                //文件信息
                string msg = null;
                string[] msgs;
                FileInfo fi;
                FileInfo fi1, fi2;

                while ((msg = sr.ReadLine())!=null)
                {
                    // Each line needs at least three space-separated fields, or indexing throws.
                    msgs = msg.Split(' ');
                    fi = new FileInfo(Coder64.Decode(msgs[0]));
                    fi1 = new FileInfo(Coder64.Decode(msgs[1]));
                    fi2 = new FileInfo(Coder64.Decode(msgs[2]));
                    // Saved first because MoveTo below repoints fi1 at the backup path.
                    string str = fi1.FullName;

                    if (fi1.Exists)
                    {
                        if (fi2.Exists)
                        {
                            fi2.Delete();
                        }
                        else if (!fi2.Directory.Exists)
                        {
                            fi2.Directory.Create();
                        }
                        
                        fi1.MoveTo(fi2.FullName);
                    }
                    if (!fi1.Directory.Exists)
                    {
                        fi1.Directory.Create();
                    }

                    fi.MoveTo(str);
                }
                sr.Dispose();
                // Runs only after every line is processed, so the folder's files are no longer
                // needed.
                Directory.Delete(folder, true);
            }

            System.Diagnostics.Process.Start(exePath);
        }
    }
}
