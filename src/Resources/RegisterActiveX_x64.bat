@echo off
rem Registriert alle ActiveX Komponenten (*.ocx) der Installation (32-Bit) auf 64-Bit Windows
for /r "%~dp0..\.." %%f in (*.ocx) do "%windir%\SysWOW64\regsvr32.exe" /s "%%f"
