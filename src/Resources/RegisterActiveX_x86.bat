@echo off
rem Registriert alle ActiveX Komponenten (*.ocx) der Installation auf 32-Bit Windows
for /r "%~dp0..\.." %%f in (*.ocx) do "%windir%\System32\regsvr32.exe" /s "%%f"
