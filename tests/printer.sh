#!/usr/bin/env bash
# Starts CUPS with a cups-pdf printer "Envelope" for the printing tests: its output is a PDF file in ~/PDF.
# The PPD gets the C5 and C6 envelope sizes as Mono recognises them. Run as root; safe to run again.
set -e
export DEBIAN_FRONTEND=noninteractive
command -v lpadmin >/dev/null && [ -e /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd ] || apt-get install -y --no-install-recommends cups printer-driver-cups-pdf
pgrep -x cupsd >/dev/null || cupsd
until lpstat -r 2>/dev/null | grep -q "is running"; do sleep 0.2; done
sed -e 's/EnvC5\/Envelope C5: "<<\/PageSize\[459 649\]/EnvC5\/Envelope C5: "<<\/PageSize[459.4 649.5]/' \
    -e 's/^\*\(PageSize\|PageRegion\) EnvC5\/Envelope C5: .*$/&\n*\1 EnvC6\/Envelope C6: "<<\/PageSize[323.3 459.4]\/ImagingBBox null>>setpagedevice"/' \
    -e 's/^\*ImageableArea EnvC5\/Envelope C5: .*$/*ImageableArea EnvC5\/Envelope C5: "0 0 459.4 649.5"\n*ImageableArea EnvC6\/Envelope C6: "0 0 323.3 459.4"/' \
    -e 's/^\*PaperDimension EnvC5\/Envelope C5: .*$/*PaperDimension EnvC5\/Envelope C5: "459.4 649.5"\n*PaperDimension EnvC6\/Envelope C6: "323.3 459.4"/' \
    /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd > /tmp/Envelope.ppd
lpadmin -p Envelope -v cups-pdf:/ -E -P /tmp/Envelope.ppd
