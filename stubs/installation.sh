#!/bin/sh
# Stand-in for the installation that the tool repairs (not part of this project).
# Usage: stubs/installation.sh DIR
# Lays out DIR/Install/Batch/ with an Installation.bat stand-in and an empty RegisterActiveX.bat
# with its run bit (the tool writes its text, the mode stays), and records DIR as TargetDir under
# the key that the tool reads, through Mono's own registry.
set -e
mkdir -p "$1/Install/Batch"
cd "$1/Install/Batch"
printf '#!/bin/sh\necho "Installation.bat (stand-in): .Net components installed"\n' > Installation.bat
: > RegisterActiveX.bat
chmod +x Installation.bat RegisterActiveX.bat
TARGET_DIR=$(cd ../.. && pwd) csharp -e 'var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(Environment.Is64BitOperatingSystem ? @"SOFTWARE\WOW6432Node\SYRATO\9000\$ksrsetup$" : @"SOFTWARE\SYRATO\9000\$ksrsetup$"); key.SetValue("TargetDir", Environment.GetEnvironmentVariable("TARGET_DIR")); key.Close();' </dev/null
