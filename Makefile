# ElvoVo and ElvoVoUpdater under Mono: see README.md
BIN = bin
export MONO_IOMAP = all

all: $(BIN)/ElvoVo.exe $(BIN)/ElvoVoUpdater.exe $(BIN)/libuser32.so

$(BIN)/ElvoVo.exe: 001_MyTimer/ElvoVo.csproj $(shell find 001_MyTimer/src -type f)
	xbuild /nologo /v:minimal 001_MyTimer/ElvoVo.csproj

$(BIN)/ElvoVoUpdater.exe: 002_ElvoVoUpdater/ElvoVoUpdater.csproj 002_ElvoVoUpdater/app.config $(shell find 002_ElvoVoUpdater/src -type f)
	xbuild /nologo /v:minimal 002_ElvoVoUpdater/ElvoVoUpdater.csproj

$(BIN)/libuser32.so: stubs/user32.c
	mkdir -p $(BIN)
	gcc -shared -fPIC -o $@ $<

tests/ElvoVo.Tests.dll: all $(wildcard tests/*.cs)
	mcs -target:library -nowarn:618 -pkg:nunit -r:System.Windows.Forms -r:System.Drawing -r:$(BIN)/ElvoVo.exe -out:$@ tests/*.cs

test: tests/ElvoVo.Tests.dll
	cp $(BIN)/ElvoVo.exe $(BIN)/libuser32.so tests/
	xvfb-run -a nunit-console -nologo -noshadow -noresult tests/ElvoVo.Tests.dll

run: all
	stubs/run-with-stubs

run-updater: all
	stubs/run-with-stubs --updater

.PHONY: all test run run-updater
