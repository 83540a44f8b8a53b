// Licences page: the table, and the product features and limitations part of the licence forms.
const LICENSE_STATUSES = ['created', 'activated', 'revoked'];
const LICENSE_TYPES = ['lifetime', 'timed'];
const LICENSE_TABLE = '#admin-panel-license-index-table';

// "2027-01-31T10:00:00+01:00" becomes "2027-01-31T10:00" in the browser's time, for datetime-local.
function toDateTimeLocal(value) {
    if (!value) {
        return '';
    }
    const date = new Date(value);
    return new Date(date.getTime() - date.getTimezoneOffset() * 60000).toISOString().slice(0, 16);
}

// Shows the product's features as checkboxes and its limitations as values, checked and filled
// from the licence's own.
function renderLicenseProduct($form, product, features, limitations) {
    const $features = $form.find('.license-features').empty();
    const $limitations = $form.find('.license-limitations').empty();
    if (!product) {
        $features.text(LAM.text('web.admin_panel.license.select_product_first'));
        return;
    }
    product.features.forEach(x => $features.append(
        `<label class="form-check"><input class="form-check-input" type="checkbox" name="Features" value="${LAM.escape(x.code)}" ${features.includes(x.code) ? 'checked' : ''}/>` +
        `<span class="form-check-label">${LAM.escape(x.code)} <small class="text-secondary">${LAM.escape(x.description)}</small></span></label>`));
    product.limitations.forEach(x => $limitations.append(
        `<div class="mb-2"><label class="form-label">${LAM.escape(x.code)} <small class="text-secondary">${LAM.escape(x.description)} [${x.minValue ?? ''}..${x.maxValue ?? ''}]</small></label>` +
        `<input class="form-control" type="number" name="Limitations[${LAM.escape(x.code)}]" min="${x.minValue ?? ''}" max="${x.maxValue ?? ''}" value="${limitations[x.code] ?? ''}"/></div>`));
    if (!product.features.length) {
        $features.text(LAM.text('web.admin_panel.license.no_features'));
    }
    if (!product.limitations.length) {
        $limitations.text(LAM.text('web.admin_panel.license.no_limitations'));
    }
}

// Limitations left empty are not sent, so the licence does not get them.
function skipEmptyLimitations($form) {
    $form.find('.license-limitations input').each(function () {
        this.disabled = this.value === '';
    });
}

$(function () {
    LAM.table(LICENSE_TABLE, '/AdminPanel/License/Load', [
        { data: 'product.name', title: 'common.admin_panel.license.product_name', searchable: true, render: LAM.escape },
        { data: 'customer.name', title: 'common.admin_panel.license.customer_name', searchable: true, render: LAM.escape },
        { data: 'activationKey', title: 'common.admin_panel.license.activation_key', searchable: true, render: LAM.escape },
        { data: 'status', title: 'common.admin_panel.license.status', pane: true, render: x => LAM.text('common.admin_panel.license.status_' + LICENSE_STATUSES[x]) },
        { data: 'type', title: 'common.admin_panel.license.type', pane: true, render: x => LAM.text('common.admin_panel.license.type_' + LICENSE_TYPES[x]) },
        { data: 'expirationDateTime', title: 'common.admin_panel.license.expiration_date_time', render: x => x ? new Date(x).toLocaleString() : '' },
        { data: 'activatedFromIpAddress', title: 'common.admin_panel.license.activated_from_ip_address', searchable: true, render: LAM.escape },
        {
            data: 'id', orderable: false, className: 'text-end', render: (id, type, row) => {
                const status = LICENSE_STATUSES[row.status];
                const buttons = [];
                if (status === 'created') {
                    buttons.push(LAM.modalButton('#license-update-modal', { id }, LAM.text('web.admin_panel.license.update_modal_title')));
                }
                if (status !== 'activated') {
                    buttons.push(LAM.modalButton('#license-activate-modal', { id }, LAM.text('web.global.activate'), 'btn-success'));
                } else {
                    buttons.push(LAM.modalButton('#license-client-token-modal', { id }, LAM.text('web.global.download'), 'btn-primary'));
                    buttons.push(LAM.modalButton('#license-deactivate-modal', { id }, LAM.text('web.admin_panel.license.deactivate_modal_title'), 'btn-warning'));
                }
                if (status !== 'revoked') {
                    buttons.push(LAM.modalButton('#license-revoke-modal', { id }, LAM.text('web.admin_panel.license.revoke_modal_title'), 'btn-outline-danger'));
                }
                buttons.push(LAM.modalButton('#license-delete-modal', { id }, LAM.text('web.global.delete'), 'btn-danger'));
                return `<div class="btn-list justify-content-end">${buttons.join('')}</div>`;
            }
        }
    ]);
});
