[Setup]
SourceFolder=torvidex_install
