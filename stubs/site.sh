#!/bin/sh
# Stand-in for the download site and the manual site: builds the module packages from the
# stand-in installer (stubs/installer) into site/packages, then serves site/ on 127.0.0.1:PORT
# (default 8765) with python3's http.server, which answers GET and HEAD.
set -e
here=$(cd "$(dirname "$0")" && pwd)
work=$(mktemp -d)
dotnet build "$here/installer/setup.csproj" -nologo -v q -o "$work/setup" >/dev/null
pkg="$here/site/packages"
rm -rf "$pkg"
mkdir -p "$pkg"
for name in ScannerDriver ProPlugin ScanApp ImageTool; do
  mkdir "$work/$name"
  cp "$work/setup/setup.exe" "$work/$name/"
  echo "$name" > "$work/$name/product.txt"
done
for name in ScannerDriver ProPlugin ScanApp; do
  (cd "$work/$name" && zip -q "$pkg/$name.zip" setup.exe product.txt)
done
# ImageTool's zip holds a self-extracting exe: the stand-in installer with the package appended.
mkdir "$work/sfx"
(cd "$work/ImageTool" && zip -q "$work/ImageTool.zip" setup.exe product.txt)
cat "$work/setup/setup.exe" "$work/ImageTool.zip" > "$work/sfx/ImageToolSetup.exe"
zip -qA "$work/sfx/ImageToolSetup.exe"
(cd "$work/sfx" && zip -q "$pkg/ImageTool.zip" ImageToolSetup.exe)
rm -rf "$work"
exec python3 -m http.server --bind 127.0.0.1 "${1:-8765}" --directory "$here/site"
